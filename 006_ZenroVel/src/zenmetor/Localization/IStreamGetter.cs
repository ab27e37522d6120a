using System.IO;

namespace Zenmetor.Localization
{
	/// <summary>
	/// Get a <see cref="Stream"/> to a given resource.
	/// </summary>
	public interface IStreamGetter
	{
		/// <summary>
		/// Returns a <see cref="Stream"/> to the resource with the given name, which may be a path, or just part of a path,
		/// depending on the implementation.
		/// </summary>
		/// <param name="name">The name of the resource.</param>
		Stream GetStream(string name);
	}
}
