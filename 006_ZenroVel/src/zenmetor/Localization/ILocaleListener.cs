namespace Zenmetor.Localization
{
	/// <summary>
	/// An interface for any object that wants notifications of Locale changes.
	/// </summary>
	public interface ILocaleListener
	{
		/// <summary>
		/// The new locale is passed as a string.
		/// </summary>
		void HandleLocaleChanged(string locale);
	}
}
