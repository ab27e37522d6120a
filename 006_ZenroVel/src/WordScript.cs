/*
 * Shows song lyrics in time with playback. BuildWords turns LyricVideoData into a time-ordered
 * list of VisualWord entries, depending on timingMode. Advance or AdvanceToTime then moves the
 * clock, and UpdateWord steps wordIndex forward past every entry whose start time has passed.
 * ShowWord applies that entry's line settings (background, cutout, hue, font) to wordObject, and a
 * change of line restarts the line's text animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WordScript : MonoBehaviour
{
	public bool durations = true;

	public enum TimingMode
	{
		OneLine,
		OneWord,
		OneLineOneWord
	};
	
	public LyricVideoWord wordObject;
	public Camera backgroundCamera;	// used for grabbing the pixels needed for the cutout
	public AnimationCurve highlightTextCurve;	// exposes UI for setting up text colors
	public Canvas textCanvas;
	public Animation wordAnimation;

	public Color highlightBackgroundColor = Color.white;
	public List<Font> fonts = new List<Font>();
	/// <summary>
	/// No code here assigns it, so it keeps the enum default, OneLine. For OneLineOneWord,
	/// BuildWords has no branch and the list stays empty.
	/// </summary>
	private TimingMode timingMode;
	
	private class VisualWord
	{
		public string word = string.Empty;
		/// <summary>
		/// The 1000 default is the ceiling that the Mathf.Min calls in BuildWords lower to the
		/// first real lyric time.
		/// </summary>
		public float time = 1000;
		public int lineIndex;
		public LyricVideoData.LineSettings settings;
	};
	private List<VisualWord> words = new List<VisualWord>();
	
	private float time;	// the current time of the video
	private int wordIndex;
	private bool running;	// whether or not to update the time

	public float CurrentTime
	{
		get { return time; }
	}
	
	public int CurrentLine
	{
		get
		{
			// -1 before the first entry is shown.
			return wordIndex < 0 ? -1 : words[wordIndex].lineIndex;
		}
	}
	
	
	void Awake()
	{
		wordObject.SetText(" ");
	}
	
	void Start ()
	{
	}
	
	public void ShowPreviewWord(string word)
	{
		wordObject.SetText(word);
	}
	
	public void LoadAndStart(LyricVideoData data)
	{
		BuildWords(data);
		time = 0;
		wordIndex = -1;
		ShowWord(-1);
		running = true;
	}
	
	public void Stop()
	{
		running = false;
		ShowPreviewWord(" ");
	}
	
	/// <summary>
	/// Rewinds to the start and replays forward to the given time, so seeking backward works; it
	/// runs even when playback is stopped.
	/// </summary>
	public void AdvanceToTime(float time)
	{
		this.time = time;
		wordIndex = -1;
		ShowWord(-1);
		UpdateWord();
	}
	
	public void Advance(float deltaTime)
	{
		if(!running)
			return;

		time += deltaTime;
		
		UpdateWord();
	}


	void BuildWords(LyricVideoData data)
	{
		words.Clear();

		if(timingMode == TimingMode.OneWord)
		{
			foreach(var lyric in data.lyrics)
			{
				var word = new VisualWord();
				word.word = lyric.word;
				word.time = lyric.time;
				word.lineIndex = lyric.lineIndex;
				word.settings = data.LineSetting(lyric.lineIndex);
				words.Add(word);
			}
		}
		else if(timingMode == TimingMode.OneLine)
		{
			foreach(var lyric in data.lyrics)
			{
				// One entry per line index; gaps are filled with blank entries that take the start
				// time of the next line, so skipped line numbers still hold a slot.
				if(lyric.lineIndex >= words.Count)
				{
					// this one takes the timing of first lyric on the line
					
					while(lyric.lineIndex >= words.Count)
					{
						var filler = new VisualWord();
						// Only fillers before the target slot get a time; the target slot keeps
						// 1000 until the lines below overwrite it.
						if(lyric.lineIndex > words.Count)
						{
							filler.time = Mathf.Min(filler.time, lyric.time);
							filler.lineIndex = words.Count;
							filler.settings = data.LineSetting(lyric.lineIndex);
						}
						words.Add(filler);
					}
					
					var word = words[lyric.lineIndex];
					word.word = lyric.word;
					word.time = Mathf.Min(word.time, lyric.time);
					word.lineIndex = lyric.lineIndex;
					word.settings = data.LineSetting(lyric.lineIndex);
				}
				else
				{
					// Any lyric whose line already has a slot is appended to that slot, whatever
					// its time.
					var word = words[lyric.lineIndex];
					word.word += " " + lyric.word;
				}
			}
		}
	}
	
	
	void Update()
	{
	}
	
	void UpdateWord()
	{
		int prevLine = CurrentLine;
		
		bool advanced = true;
		// Can move past several entries in one call when time jumps; each is shown in turn and the
		// last one stays on screen.
		while(advanced)
		{
			advanced = false;
			if(wordIndex + 1 < words.Count)
			{
				if(time >= words[wordIndex + 1].time)
				{
					++wordIndex;
					ShowWord(wordIndex);
					advanced = true;
				}
			}
		}
		
		// The animation restarts only when the line changes, not for every word on the same line.
		if(prevLine != CurrentLine && wordAnimation != null)
		{
			var settings = words[wordIndex].settings;
			wordAnimation.Stop();
			if(!string.IsNullOrEmpty(settings.textAnimation))
				wordAnimation.Play(settings.textAnimation);
		}
	}
	
	public void RefreshWordSettings()
	{
		ShowWord(wordIndex);
	}
	
	void ShowWord(int index)
	{
		// Out-of-range indexes, including -1, hide the word.
		if(index < 0 || index >= words.Count)
		{
			wordObject.Disable();
			return;
		}

		var settings = words[index].settings;
		if(settings.background)
		{
			if(settings.textCutout)
				wordObject.SetBackground(backgroundCamera.targetTexture, highlightBackgroundColor);
			else
				wordObject.SetBackground(backgroundCamera.targetTexture);
		}
		else
		{
			wordObject.SetBackground((Texture)null);
			wordObject.SetBackground(Color.black);
		}
		
		var textColor = ColorFromHue(settings.fontHueOffset);
		if(settings.textCutout)
			wordObject.SetTextColor(backgroundCamera.targetTexture, textColor);
		else
			wordObject.SetTextColor(textColor);
		
		// The first font is the fallback. A named font uses List.Find, which gives null when no
		// font has that name.
		if(fonts.Count > 0)
		{
			Font font = fonts[0];
			string fontName = settings.fontName;
			if(!string.IsNullOrEmpty(fontName))
				font = fonts.Find((f) => f.name == fontName);
			wordObject.SetFont(font);
		}
		
		wordObject.SetText(words[index].word);
	}
	
	/// <summary>
	/// Turns durations into start times plus a final end time. Example: [2, 3] gives [0, 2, 5];
	/// empty input gives [0].
	/// </summary>
	public static List<float> TimingsFromDurations(IEnumerable<float> durations)
	{
		float time = 0;
		List<float> timings = new List<float>();
		foreach(var d in durations)
		{
			timings.Add(time);
			time += d;
		}
		timings.Add(time);
		return timings;
	}
	
	private Color ColorFromHue(float hue)
	{
		// Hue 0 and 1 are special-cased to black and white instead of both wrapping to red.
		if(hue == 0)
			return Color.black;
		if(hue == 1)
			return Color.white;
		float c = 1;
		float l = 1;
		// Hue to RGB with full saturation and value. Example: hue 1/3 gives p = (4/3, 1, 2/3),
		// fractions (1/3, 0, 2/3), then times 6 minus 3 gives (-1, -3, 1), absolute values (1, 3,
		// 1), and after subtracting 1 and clamping (0, 1, 0), which is green.
		Vector4 K = new Vector4(1f, 2f / 3f, 1f / 3f, 3f);
		Vector3 p = new Vector3(
			hue + K.x,
			hue + K.y,
			hue + K.z);
		p -= new Vector3(Mathf.Floor(p.x), Mathf.Floor(p.y), Mathf.Floor(p.z));
		
		p = p * 6.0f - new Vector3(K.w, K.w, K.w);
		p = new Vector3(Mathf.Abs(p.x), Mathf.Abs(p.y), Mathf.Abs(p.z));
		p = new Vector3(
			Mathf.Clamp01(p.x - K.x),
			Mathf.Clamp01(p.y - K.x),
			Mathf.Clamp01(p.z - K.x));
		// With c and l both 1, the lerp returns p unchanged.
		p = c * Vector3.Lerp(new Vector3(K.x, K.x, K.x), p, l);
		return new Color(p.x, p.y, p.z, 1.0f);
	}
}
