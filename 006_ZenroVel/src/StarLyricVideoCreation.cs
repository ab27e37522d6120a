/*
 * Holds a rap's title and four lines plus the visual settings of a lyric video, and plays that
 * video back. Start builds the working video from the mixtape's current rap fields or, in debug
 * mode, from fixed lines, then resets playback. Each unpaused frame loops the music, flips the
 * sticker button sprites and animates the lyric text in one of two styles chosen by TextType. One
 * style slides a line in from the right every three seconds; the other reveals words one by one,
 * timed by word length. Button handlers set the background, spawn animated stickers, and pause or
 * restart the video.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable] public class StarRap
{
	public string Title = "";
	/// <summary>
	/// Playback wraps the line index modulo 4 and reads Lines by that index, so the array must keep
	/// four entries.
	/// </summary>
	public string[] Lines = { "", "", "", "" };
}

[System.Serializable] public class StarLyricVideo
{
	public StarRap Rap;
	public int Background;
	public int[] Stickers;
	public int TextStyle;
	public int TextFX;
	public Color TextColor = new Color(1,1,1);
}


public class StarLyricVideoCreator : MonoBehaviour
{
	class LyricVideoWIP : StarLyricVideo
	{
	}

	//Variables below here
	public Text rapTitleText;
	public Image backgroundImage;
	public Sprite backgroundSprite1;
	public Sprite backgroundSprite2;
	public Image backgroundButtonImage1;
	public Image backgroundButtonImage2;
	public Image backgroundButtonImage3;
	public Image backgroundButtonImage4;	
	public Image stickerButton1;
	public Image stickerButton2;
	public Image stickerButton3;
	public Image stickerSprite1Frame1;
	public Image stickerSprite1Frame2;
	public Image stickerSprite2Frame1;
	public Image stickerSprite2Frame2;
	public Image stickerSprite3Frame1;
	public Image stickerSprite3Frame2;
	public Button StickerPrefab;
	public Text StopButtonText;
	
	private bool isPaused = false;
	
	public AudioSource musicTrack;

	public Text CurrentLyricText;
	public bool UseDebugRap = false;
	/// <summary>
	/// Stays null unless debug mode is on or a mixtape title is set; in that case the word style
	/// and the color setter return without acting.
	/// </summary>
	LyricVideoWIP WorkingVideo;
	//TEMP VARIABLES
	float TempFakeTimer = 0;
	int CurrentLyricLine = 0;
	float stickerSpeed = 1;
	List<Button> stickerList;
	float stickerTime = 0;
	int stickerFrame = 0;
	
	//for the word at a time text style
	int TextType = 2;//1 = fly from right, 2 = word at a time
	
	float flyFromRight = 0;
	int currentWord = 0;
	float wordTime = 0;
	/// <summary>
	/// Seconds the current word stays before the next one appears; SetCurrentRapLine replaces this
	/// value based on the word's length.
	/// </summary>
	float perWordTime = .25f;
	int numWordsInLine = 0;
	
	string colorstart = "<color=#0000FFFF>";
	string colorend = "</color>";
	List<string> rapWords;

	void Start()
	{
		// WorkingVideo is built in debug mode or when a mixtape title is set; otherwise it stays null and
		// ApplyAllLyricVideoSettings returns early.
		if (UseDebugRap || mixtape.currentRapTitle != null)
		{
			WorkingVideo = new LyricVideoWIP();
			WorkingVideo.Rap = new StarRap();

			if(mixtape.currentRapTitle != null)
			{
				rapTitleText.text = mixtape.currentRapTitle;
				WorkingVideo.Rap.Title = mixtape.currentRapTitle;
				WorkingVideo.Rap.Lines[0] = mixtape.currentRapLine1;
				WorkingVideo.Rap.Lines[1] = mixtape.currentRapLine2;
				WorkingVideo.Rap.Lines[2] = mixtape.currentRapLine3;
				WorkingVideo.Rap.Lines[3] = mixtape.currentRapLine4;
			}
			else
			{
				WorkingVideo.Rap.Title = "Sam and Riley the Rappers";

				rapTitleText.text = WorkingVideo.Rap.Title;
				for (int i = 0; i < 4; i++)
				{
					WorkingVideo.Rap.Lines[i] = "this is a real size OMG I AM PLAYER X" + (i+1);
				}

				WorkingVideo.Rap.Lines[0] = "Drivin' around the house in my 10 dollar lamborghini";
				WorkingVideo.Rap.Lines[1] = "Chillin aboard my boat off the coast of Maui sippin a martini";
				WorkingVideo.Rap.Lines[2] = "Drivin' around the house in my 10 dollar lamborghini";
				WorkingVideo.Rap.Lines[3] = "Chillin aboard my boat off the coast of Maui sippin a martini";
			}
		}

		ApplyAllLyricVideoSettings();
	}

	/// <summary>
	/// Copies the sprite shown on the chosen background button onto the video background.
	/// </summary>
	public void SelectBackground1()
	{
		backgroundImage.sprite = backgroundButtonImage1.sprite;
	}

	public void SelectBackground2()
	{
		backgroundImage.sprite = backgroundButtonImage2.sprite;
	}


	public void SelectBackground3()
	{
		backgroundImage.sprite = backgroundButtonImage3.sprite;
	}


	public void SelectBackground4()
	{
		backgroundImage.sprite = backgroundButtonImage4.sprite;
	}
	
	public void StickerClicked(Button whoclicked)
	{
	}


	public void SelectSticker1()
	{
		BuildSticker(stickerSprite1Frame1, stickerSprite1Frame2);
	}

	public void SelectSticker2()
	{
		BuildSticker(stickerSprite2Frame1, stickerSprite2Frame2);
	}

	
	public void SelectSticker3()
	{
		BuildSticker(stickerSprite3Frame1, stickerSprite3Frame2);
	}

	
	/// <summary>
	/// Spawns a sticker under the lyric panel, offset right and down from the panel's local origin
	/// by half the panel size plus half the sticker size. A 400 by 300 panel with a 100 by 100
	/// sticker puts it at (250, -200). Its stickermover gets the canvas, its own rect and both
	/// frame images. SetAsFirstSibling draws it behind the panel's other children, including the
	/// lyric text.
	/// </summary>
	void BuildSticker(Image frame1, Image frame2)
	{
		Button newSticker = Instantiate(StickerPrefab);
		
		newSticker.transform.SetParent(CurrentLyricText.rectTransform.parent.transform);
		
		newSticker.image.sprite = stickerSprite1Frame1.sprite;
		
		RectTransform parentTransform = (RectTransform) CurrentLyricText.rectTransform.parent.transform;
		RectTransform stickerTransform = (RectTransform) newSticker.transform;
		
		float panelWidth = parentTransform.rect.width;
		float panelHeight = parentTransform.rect.height;
		float stickerWidth = stickerTransform.rect.width;
		float stickerHeight = stickerTransform.rect.height;
		
		float totalWidth = panelWidth+stickerWidth;//plus it, just to support negative viewing space XD
		float totalHeight = panelHeight+stickerHeight;//plus it, just to support negative viewing space XD
		
		newSticker.transform.localScale = new Vector3(1,1,1);
		newSticker.transform.localPosition = new Vector3(totalWidth/2, (-totalHeight/2), 0);
		
		//make sticker animate between two sprites
		newSticker.GetComponent<stickermover>().canvasRectTransform = (RectTransform) FindObjectOfType<Canvas>().transform;
		newSticker.GetComponent<stickermover>().panelRectTransform = stickerTransform;
		newSticker.GetComponent<stickermover>().sprite1 = frame1;
		newSticker.GetComponent<stickermover>().sprite2 = frame2;
		newSticker.GetComponent<Image>().sprite = frame1.sprite;
		newSticker.transform.SetAsFirstSibling();
	}
	
	//LAUNCH MIXTAPE
	public void LaunchMixTape()
	{
		Application.LoadLevel("mixtape_mock");
	}
	
	
	#region STICKERS
	
	void UpdateStickers()
	{
		stickerTime += Time.deltaTime;
		if (stickerTime >= stickerSpeed)
		{
			// XOR flips the frame between 0 and 1. The timer resets to zero, so any time beyond
			// stickerSpeed is dropped.
			stickerFrame = stickerFrame ^ 1;
			
			if (stickerFrame == 0)
			{
				stickerButton1.sprite = stickerSprite1Frame1.sprite;
				stickerButton2.sprite = stickerSprite2Frame1.sprite;
				stickerButton3.sprite = stickerSprite3Frame1.sprite;
			}
			else
			{
				stickerButton1.sprite = stickerSprite1Frame2.sprite;
				stickerButton2.sprite = stickerSprite2Frame2.sprite;
				stickerButton3.sprite = stickerSprite3Frame2.sprite;
			}
			stickerTime = 0;
			
		}
		
		
	}
	#endregion
	
	#region LYRIC TEXT STYLES
	
	#region ONE LINE AT A TIME TYPES
	//current option for flying lyrics, one line at a time, fly in from one side
	void UpdateFlyingText()
	{
		
		float secPerLine = 3f;
		
		
		
		Vector3 Pos = CurrentLyricText.rectTransform.localPosition;
		
		RectTransform parentTransform = (RectTransform) CurrentLyricText.rectTransform.parent.transform;
		float panelWidth = parentTransform.rect.width;
		
		panelWidth += CurrentLyricText.rectTransform.rect.width/2f;
		
		float totalWidth = panelWidth+CurrentLyricText.rectTransform.rect.width/2f;//an arbitrary space to spawn text in off of the video
		
		// The x position slides left from the panel width plus half the text width, across the
		// whole span: with a 400-wide panel and 200-wide text, x goes from 500 at progress 0 to
		// -100 at progress 1.
		Pos.x = panelWidth-((int)(totalWidth*flyFromRight));
		
		CurrentLyricText.rectTransform.localPosition = Pos;
		
		TempFakeTimer += Time.deltaTime;
		
		// Progress reaches 1 after secPerLine seconds, the same moment the timer moves to the next
		// line, which resets progress.
		flyFromRight+= (Time.deltaTime/secPerLine);
		
		if (TempFakeTimer >= secPerLine)
		{
			FlyingNextLyricLine();
			TempFakeTimer = 0;
		}
	}
	
	
	//current option for text changing over time, one line at a time, fly in from one side
	void FlyingNextLyricLine()
	{
		CurrentLyricLine = (CurrentLyricLine + 1) % 4;
		flyFromRight = 0;
		if (CurrentLyricText != null)
		{
			CurrentLyricText.text = WorkingVideo.Rap.Lines[CurrentLyricLine];
		}
	}
	
	//RESET fly in text
	void ResetFlyingText()
	{
		flyFromRight = 0;
		CurrentLyricText.text = WorkingVideo.Rap.Lines[0];
		
		TempFakeTimer = 0;
	}
	#endregion
	
	#region word at a time
	
	//move to the next word in the four rap lines
	void MoveToNextWord()
	{
		currentWord++;
		
		// After the last entry, padding included, the line advances modulo 4 and the new line is
		// split into words.
		if (currentWord >= numWordsInLine)
		{
			CurrentLyricLine = (CurrentLyricLine + 1) % 4;
			currentWord = 0;
			WOTSplitRapLine();
		}
	}
	
	//Update the word at a time logic
	void UpdateWordAtATimeText()
	{
		if (WorkingVideo == null) return;
		
		wordTime += Time.deltaTime;
		
		if (wordTime >= perWordTime)
		{
			// Subtracting rather than zeroing keeps leftover time, so word timing does not drift
			// with frame rate.
			wordTime -= perWordTime;
			
			MoveToNextWord();
		}
		
		SetCurrentRapLine();
	}
	
	//create the line of lyrics to put in the 
	void SetCurrentRapLine()
	{
		CurrentLyricText.text = string.Empty;
		
		// Rebuilds the text every frame from the first word through the current one, joined by
		// single spaces.
		for (int i = 0; i <= currentWord-1; i++)
		{
			CurrentLyricText.text += rapWords[i] + ' ';
		}
		
		CurrentLyricText.text += rapWords[currentWord];
		
		
		int wordLength = rapWords[currentWord].Length;
		
		// The current word's length sets how long it stays: "a" gets 0.15 s, "the" 0.25 s, "house"
		// 0.3 s and "lamborghini" 0.75 s.
		if (wordLength < 2)
		{
			perWordTime = .15f;
		}
		else if (wordLength < 4)
		{
			perWordTime = .25f;
		}
		else if (wordLength < 6)
		{
			perWordTime = .3f;
		}
		else if (wordLength < 10)
		{
			perWordTime = .5f;
		}
		else
		{
			perWordTime = .75f;
		}
	}
	
	//split a rap line into individual words to build up a string incrementally
	void WOTSplitRapLine()
	{
		rapWords = WorkingVideo.Rap.Lines[CurrentLyricLine].Split(' ').ToList();
		
		if (CurrentLyricLine == 1 || CurrentLyricLine == 3)
		{
			rapWords.Add(" ");
			rapWords.Add(" ");
			rapWords.Add(" ");
			rapWords.Add(" ");
			rapWords.Add(" ");
		}
		else
		{
			rapWords.Add(" ");
			rapWords.Add(" ");
			rapWords.Add(" ");
		}
		
		numWordsInLine = rapWords.Count;
		
	}
	
	//reset variables for a clean loop
	void ResetWordAtATimeText()
	{
		currentWord = 0;
		wordTime = 0f;
		
		CurrentLyricLine = 0;
		
		WOTSplitRapLine();
		
		SetCurrentRapLine();
	}
	
	#endregion
	
	#endregion
	
	#region MUSIC HELPERS
	void PauseMusic()
	{
		musicTrack.Pause();
	}
	
	void RestartMusic()
	{
		musicTrack.Stop();
		musicTrack.Play();
	}
	
	/// <summary>
	/// Replays the track whenever it is not playing, so the music loops while the video runs.
	/// </summary>
	void UpdateMusic()
	{
		
		if (!musicTrack.isPlaying)
		{
			musicTrack.Play();
		}
	}
	#endregion
	
	void UpdateLryicVideo()
	{
		UpdateMusic();
		
		UpdateStickers();
		
		if (TextType == 1)
		{
			UpdateFlyingText();
		}
		else if (TextType == 2)
		{
			UpdateWordAtATimeText();
		}
		
		
		
		
		
	}
	
	
	
	void Update()
	{
		if (isPaused == false)
		{
			UpdateLryicVideo();
		}
		
	}
	
	
	
	/// <summary>
	/// Pausing keeps the track position, but pressing again restarts the music and text from the
	/// start. The label names the action the button will take next.
	/// </summary>
	public void StopButtonPressed()
	{
		if (isPaused == true)
		{
			RestartMusic();
			ResetLyricVideoPlayback();
		}
		else
		{
			PauseMusic();
		}
		isPaused = !isPaused;
		
		StopButtonText.text = isPaused ? "PLAY": "STOP";
	}
	
	/// <summary>
	/// Returns before touching the text or music when no video was built, so playback never starts
	/// in that case.
	/// </summary>
	void ApplyAllLyricVideoSettings()
	{
		if (WorkingVideo == null) return;
		
		if (CurrentLyricText)
			CurrentLyricText.color = WorkingVideo.TextColor;
		
		
		ResetLyricVideoPlayback();
	}
	
	/// <summary>
	/// Music and text restart in the same call, so both begin on the same frame.
	/// </summary>
	void ResetLyricVideoPlayback()
	{
		
		RestartMusic();
		if (TextType == 1)
		{
			ResetFlyingText();
		}
		else if (TextType == 2)
		{
			ResetWordAtATimeText();
		}
	}
	
	/// <summary>
	/// Stores the color on the working video as well as on the text, so a later
	/// ApplyAllLyricVideoSettings keeps it.
	/// </summary>
	public void SetLyricTextColor(Color newTextColor)
	{
		if (WorkingVideo == null) return;
		WorkingVideo.TextColor = newTextColor;
		
		
		if (CurrentLyricText)
			CurrentLyricText.color = newTextColor;
	}
}
