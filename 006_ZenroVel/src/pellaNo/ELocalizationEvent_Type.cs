/*
 * Localization event key; LanguageChanged is its only member, fixed at 700.
 */
namespace pellaNo
{
	public enum ELocalizationEvent_Type
	{
        LanguageChanged = 700
    };
}
