using System;

using pellaNo.Localization;


namespace pellaNo
{
    /// <summary>
    /// Raised when the language changes: Language is the new language and UserData the boxed
    /// bool "restart required" that gtGameManager.OnLanguageChange reads.
    /// </summary>
    public class gtLocalizationEvent : gtEvent
    {
        public LanguageInfo Language;

        public gtLocalizationEvent(Enum type, LanguageInfo language, bool requireRestart)
            : base(type, requireRestart)
        {
            Language = language;
        }
    }
}
