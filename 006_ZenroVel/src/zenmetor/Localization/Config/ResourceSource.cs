/*
 * Sources for localization resources; None is value 0 and the default.
 */
namespace Zenmetor.Localization.Config
{
	public enum ResourceSource
	{
		None,
		Resources,
		AssetBundle,
		StreamingAssets,
		AssetBundles
	}
}
