/*
 * Tutorial keys counting up from 2800 in start and end pairs, with BeatbookCloseToggle last at
 * 2808.
 */
namespace pellaNo
{
	public enum ETutorial_Type
	{
		ScrollTutorialStart = 2800,
		ScrollTutorialEnd,
		TapTutorialStart,
		TapTutorialEnd,
		DimScreenStart,
		DimScreenEnd,
		ShowHintStart,
		ShowHintEnd,
		BeatbookCloseToggle
	};
}
