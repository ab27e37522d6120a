/*
 * Runs a step-by-step lyric builder for a Unity UI. Awake loads two CSV resources: the word lists
 * for each category, and the template lines for each theme. The user picks a theme, and
 * PickRapLines draws four templates. Each template holds two %category% slots, which the user
 * fills by pressing one of five word buttons or by typing a word. The Line*Button methods,
 * UpdateRapText and MoveToNextRapWord move through currentState and currentword. PrePublish strips
 * the color markup, copies the finished lines into static fields and saves timed word data.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Utilities;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mixtape : MonoBehaviour
{
	////////////////////////////////////////////////////
	// Controls
    public Button refreshButton;
    public Button publishButton;

	////////////////////////////////////////////////////
	// Raplines

	List<string> RapWordsCategories;
	List<string>[] RapWords;

	string[] ThemeTypes = new string[]{ "Wealth", "Partying", "Confidence", "Love", "Betrayal" };
    
	private int numThemes = 5;
	/// <summary>
	/// One row of rapgen_lyrics: the theme name, a rhyme tag shared by lines meant to rhyme, and
	/// the template text with %category% slots.
	/// </summary>
	private struct RapLineStruct
	{
		public string Category;
		public string RhymeTag;
		public string RapLine;
	}
	/// <summary>
	/// Indexed by theme position in ThemeTypes; numRapLines[t] is kept equal to
	/// rapLineList[t].Count and sets the range for random picks.
	/// </summary>
	private List<RapLineStruct>[] rapLineList;
	private int[] numRapLines;

	public Image progressPanel;

	public Text bubbleText;
	public Text rapButton1;
	public Text rapButton2;
	public Text rapButton3;
	public Text rapButton4;
	public Text rapButton5;
	public Text themeText;

	int currentState;
	float stageamount = 1.0f/(6.0f);

	public Text rapLineText1;
	public Text rapLineText2;
	public Text rapLineText3;
	public Text rapLineText4;

	public Text currentRapText;
	string currentRapLine;

	int word1Category;
	int word2Category;
    
	int currentTheme;


	public Text titleText;
    public InputField titleInput;

    /// <summary>
    /// Templates whose %name% slots must match word category headers; PickRapLines overwrites all
    /// four once a theme is chosen.
    /// </summary>
    string RapLine1 = "I like %boat% with some real %emotion% for it";
    string RapLine2 = "I like %amount% with some real %animal% for it";
    string RapLine3 = "I like %sound% with some real %color% for it";
    string RapLine4 = "I like %material% with some real %part_of_the_body% for it";
    
    string curRhyme = string.Empty;

	public GameObject wordDialog;
	public GameObject wordWriteButton;

	/// <summary>
	/// After UpdateRapText runs this says what the buttons will fill: 1 for the line's first slot,
	/// 2 for its second; 0 only until the first UpdateRapText for a line.
	/// </summary>
	int currentword;


	/// <summary>
	/// Static, so the finished title and lines remain readable after this object is gone, for
	/// example after the scene load in LaunchLyricVideo.
	/// </summary>
	public static string currentRapTitle;
	public static string currentRapLine1;
	public static string currentRapLine2;
	public static string currentRapLine3;
	public static string currentRapLine4;

	public string currentReplaceWord1 = ".....";
	public string currentReplaceWord2 = ".....";

	/// <summary>
	/// Rich-text tags around chosen words so they stand out; PrePublish removes them again.
	/// </summary>
	string colorstart = "<color=#0000FFFF>";
	string colorend = "</color>";

    void ReadRapCategories()
    {
        
		// get csv from resources
		TextAsset asset = StarResources.Load<TextAsset>( "Mixtape/rapgen_words", string.Empty );
		List<List<string>>	parsedCSV = gtCSV.GetCSVDataFromTextAsset( asset );


		// first header row is the categories
		RapWordsCategories = parsedCSV[0];
		// One list per header column, so a data row must not have more cells than the header row.
		RapWords = new List<string>[RapWordsCategories.Count];
		for (int i = 0; i < RapWordsCategories.Count; i++)
		{
			RapWords[i] = new List<string>();
		}

		for (int i = 1; i < parsedCSV.Count; i++)
		{
			List<string> rapWordsRow = parsedCSV[i];
			
			for (int r = 0; r < rapWordsRow.Count; r++)
			{
				// Blank cells are skipped, so columns can have different lengths when one category
				// has fewer words.
				if( rapWordsRow[r] != string.Empty )
				{
					RapWords[r].Add( rapWordsRow[r] );
				}
			}
		}

		for (int i = 0; i < RapWordsCategories.Count; i++)
		{
			string category = RapWordsCategories[i] + ":";
			for (int j = 0; j < RapWords[i].Count; j++)
			{
				category += RapWords[i][j] + ",";
			}
		}
    }
	
    void ReadRapLines()
    {
		numRapLines = new int[numThemes];
		rapLineList = new List<RapLineStruct>[numThemes];

		for (int i = 0; i < 5; i++) 
		{
			rapLineList[i] = new List<RapLineStruct>();
			numRapLines[i] = 0;
		}
		

		// get csv from resources
		TextAsset asset = StarResources.Load<TextAsset>( "Mixtape/rapgen_lyrics", string.Empty );
		List<List<string>>	parsedCSV = gtCSV.GetCSVDataFromTextAsset( asset );


		int count = parsedCSV.Count;
		// Starts at row 1, because row 0 is the header; columns 0, 1 and 2 are theme, rhyme tag
		// and text.
		for (int i = 0; i < count - 1; i++)
		{
			List<string> rapWordsRow = parsedCSV[i+1];

			RapLineStruct raplinestruct;
			raplinestruct.Category = rapWordsRow[0];
			raplinestruct.RhymeTag = rapWordsRow[1];
			raplinestruct.RapLine = rapWordsRow[2];
	        
			// Rows whose theme matches none of ThemeTypes are dropped.
			for (int t = 0; t < numThemes; t++)
			{
				if( raplinestruct.Category == ThemeTypes[t] )
				{
					numRapLines[t]++;
					rapLineList[t].Add(raplinestruct);
					break;
				}
			}
		}
    }

    

    /// <summary>
    /// Loading in Awake makes the lists ready before Start calls SetThemeButton and before any
    /// button handler runs.
    /// </summary>
    void Awake()
    {
		ReadRapCategories();
		ReadRapLines();
    }

	void Start()
    {
		currentState = 0;
        SetProgress();
        
        
		currentRapLine = RapLine1;
		currentRapText = rapLineText1;
        
		SetThemeButton();
        
    }
    
    void SetProgress()
    {
        // Each state adds a sixth of the width: state 3 gives 3 × 1/6 = 0.5. The .01 floor keeps
        // the bar slightly visible at state 0.
        float amount = currentState * stageamount;
        if (amount < .01f)
            amount = .01f;
        progressPanel.rectTransform.localScale = new Vector3(amount, 1, 1);
    }

    int FindRapLine( int add1, int add2, int add3 )
    {
		// s starts equal to add1, so the loop draws at least once; the add values are indices that
		// the new pick must not repeat, and -1 fills unused ones.
		int s = add1;
		int lastresortCount = 0;
		while (s == add1 || s == add2 || s == add3)
		{
			if( lastresortCount++ > 1000 )
				break;

			s = UnityEngine.Random.Range(0, numRapLines[currentTheme]);
			// With a rhyme set, a candidate whose RhymeTag differs is rejected by resetting s to
			// add1, which forces another draw.
			if( curRhyme != string.Empty )
			{
				if (rapLineList[currentTheme][s].RhymeTag != curRhyme)
				s = add1;
			}
		}
        return s;
    }

    public void PickRapLines()
    {
		curRhyme = string.Empty;
		int s1 = FindRapLine( -1, -1, -1 );
        curRhyme = rapLineList[currentTheme][s1].RhymeTag;
		int s2 = FindRapLine( s1, -1, -1 );
        curRhyme = string.Empty;
		int s3 = FindRapLine( s1, s2, -1 );
        curRhyme = rapLineList[currentTheme][s3].RhymeTag;
		int s4 = FindRapLine( s1, s2, s3 );


        RapLine1 = rapLineList[currentTheme][s1].RapLine;
        RapLine2 = rapLineList[currentTheme][s2].RapLine;
        RapLine3 = rapLineList[currentTheme][s3].RapLine;
        RapLine4 = rapLineList[currentTheme][s4].RapLine;
        
    }

	public void SetThemeButton()
	{
		rapButton1.transform.parent.gameObject.SetActive (true);
		rapButton2.transform.parent.gameObject.SetActive (true);
		rapButton3.transform.parent.gameObject.SetActive (true);
		rapButton4.transform.parent.gameObject.SetActive (true);
		rapButton5.transform.parent.gameObject.SetActive (true);
		wordWriteButton.SetActive (false);

		// Resets to theme selection: buttons show theme names, line texts are cleared, state
		// becomes 1 and word input becomes 0.
		bubbleText.text = "What should I rap about?";
        
		rapButton1.text = ThemeTypes[0];
		rapButton2.text = ThemeTypes[1];
        rapButton3.text = ThemeTypes[2];
        rapButton4.text = ThemeTypes[3];
		rapButton5.text = ThemeTypes[4];

		rapLineText1.text = string.Empty;
		rapLineText2.text = string.Empty;
		rapLineText3.text = string.Empty;
		rapLineText4.text = string.Empty;
        
		themeText.text = "Current Theme ...";

		currentState = 1;
		currentword = 0;
        
		SetProgress();

		refreshButton.gameObject.SetActive (false);
		publishButton.gameObject.SetActive (false);
	}


    int FindRapWord( string rapline )
    {
		int foundCategory = -1;
		int foundLocation = 99999;
		for (int i = 0; i < RapWordsCategories.Count; i++) 
		{
			int loc = rapline.IndexOf( "%" + RapWordsCategories[i] + "%" );
			if (loc != -1 && loc < foundLocation)
			{
				foundCategory = i;
				foundLocation = loc;
			}
		}
		return foundCategory;
    }

    public void ParseNextRapLine()
    {
        currentRapText.text = string.Empty;
		word1Category = -1;
		word2Category = -1;

		// Each template must hold at least two known tags, because a -1 result would be used as a
		// list index here.
		string previousRapText = currentRapLine;
		word1Category = FindRapWord( currentRapLine );
		// Drops text up to two characters past the start of the first tag; that tag is then
		// broken, so the search finds the next slot, even when it shares the first slot's
		// category.
		previousRapText = previousRapText.Substring(previousRapText.IndexOf("%" + RapWordsCategories[word1Category] + "%") + 2);
		word2Category = FindRapWord( previousRapText );
		

		// sort category indecies acending so the first words are processed in order
		int index1 = currentRapLine.IndexOf("%" + RapWordsCategories[word1Category] + "%");
		int index2 = currentRapLine.IndexOf("%" + RapWordsCategories[word2Category] + "%");
		// When both slots share a category, the second position is searched after the first one;
		// otherwise both IndexOf calls would find the same tag.
		if ( word1Category == word2Category)
		{
			index2 = currentRapLine.IndexOf("%" + RapWordsCategories[word2Category] + "%", index1 + 1);
		}
		// Ensures word1Category is the slot that comes first in the line, so words are filled from
		// left to right.
		if (index1 > index2)
		{
			int tempreplace = word1Category;
			word1Category = word2Category;
			word2Category = tempreplace;
		}


    }

    public void SetTitleButton()
    {
        titleText.text = titleInput.text;

    }

    public void RandomizeRap()
    {
        SetThemeButton();
        RandomizeTitle();
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));

        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        RapButtonPressed(UnityEngine.Random.Range(0, 5));
        
    }

    public void RapButtonPressed( int which )
    {
		// The same five buttons pick the theme when no word is pending in state 1, otherwise they
		// pick a word. wordGenNumbers maps button position to the word index SetButtonWords drew.
		if (currentword == 0 && currentState == 1)
		{
			themeText.text = "Current Theme " + ThemeTypes[which];
			currentTheme = which;
			refreshButton.gameObject.SetActive (true);
			wordWriteButton.SetActive (true);

			PickRapLines();
			Line1Button();
		}
		else if (currentword == 1)
		{
			// put first word in
			currentReplaceWord1 = RapWords[word1Category][wordGenNumbers[which]];
			UpdateRapText();
		}
		else if (currentword == 2)
		{
			// put second word in
			currentReplaceWord2 = RapWords[word2Category][wordGenNumbers[which]];
			UpdateRapText();

			// Only the second word completes a line, so only then does it advance.
			MoveToNextRapWord();
		}

		SetProgress();
	}

	void MoveToNextRapWord()
	{

		if (currentState == 2)
		{
			Line2Button();
		}
		else if (currentState == 3)
		{
			Line3Button();
		}
		else if (currentState == 4)
		{
			Line4Button();
		}
		else if (currentState == 5)
		{
			PrePublish();
		}
	}

	public void WriteYourOwnWordButton()
	{
		wordDialog.SetActive (true);
		InputField inputfield = wordDialog.GetComponentInChildren<InputField>();
		inputfield.ActivateInputField ();
	}

	/// <summary>
	/// Applies typed text the same way a word button would; empty input just closes the dialog.
	/// </summary>
	public void WriteYourOwnWordDialog()
	{
		InputField inputfield = wordDialog.GetComponentInChildren<InputField>();
		if (inputfield.text != string.Empty) 
		{
			if( currentword == 1)
			{
				currentReplaceWord1 = inputfield.text;
				UpdateRapText();
			}
			else if (currentword == 2)
			{
				currentReplaceWord2 = inputfield.text;
				UpdateRapText();
				MoveToNextRapWord();
			}
		}
		wordDialog.SetActive (false);
	}

	public string ReplaceWord(string line, string replaceword, string newword)
	{
		// Replaces every remaining copy of the tag, so a repeated slot is filled as well.
		return line.Replace("%" + replaceword + "%", colorstart + newword + colorend);
	}

	/// <summary>
	/// Replaces only the first copy, so when both slots share a category the second tag stays in
	/// place for word 2.
	/// </summary>
	private string ReplaceFirstWord(string line, string replaceword, string newword)
	{
		string tag = "%" + replaceword + "%";
		int loc = line.IndexOf(tag);
		return loc < 0 ? line : line.Remove(loc, tag.Length).Insert(loc, colorstart + newword + colorend);
	}

	int FindRapWords( int num, int add1, int add2, int add3, int add4 )
	{
		// Draws a random index below num that differs from the excluded ones; Random.Range with
		// ints never returns num, and never returns -1 here. With fewer than five words the cap
		// ends the loop and a repeat is allowed.
		int found = add1;
		int lastresortCount = 0;
		while(found == add1 || found == add2 || found == add3 || found == add4)
		{
			if( lastresortCount++ > 1000 )
				break;
			found = UnityEngine.Random.Range(0, num);
		}
		return found;
	}

	/// <summary>
	/// Word indices behind the five buttons for the category currently being asked.
	/// </summary>
	int[] wordGenNumbers = new int[5];
	void SetButtonWords(int category)
	{
		wordGenNumbers[0] = FindRapWords( RapWords[category].Count, -1, -1, -1, -1 );
		wordGenNumbers[1] = FindRapWords( RapWords[category].Count, wordGenNumbers[0], -1, -1, -1 );
		wordGenNumbers[2] = FindRapWords( RapWords[category].Count, wordGenNumbers[0], wordGenNumbers[1], -1, -1 );
		wordGenNumbers[3] = FindRapWords( RapWords[category].Count, wordGenNumbers[0], wordGenNumbers[1], wordGenNumbers[2], -1 );
		wordGenNumbers[4] = FindRapWords( RapWords[category].Count, wordGenNumbers[0], wordGenNumbers[1], wordGenNumbers[2], wordGenNumbers[3] );

		rapButton1.text = RapWords[category][wordGenNumbers[0]];
		rapButton2.text = RapWords[category][wordGenNumbers[1]];
		rapButton3.text = RapWords[category][wordGenNumbers[2]];
		rapButton4.text = RapWords[category][wordGenNumbers[3]];
		rapButton5.text = RapWords[category][wordGenNumbers[4]];
	}

	/// <summary>
	/// Draws five new choices for the slot currently pending.
	/// </summary>
	public void RefreshWords()
	{
		if (currentword == 1)
		{
			SetButtonWords(word1Category);
		}
		if (currentword == 2)
		{
			SetButtonWords(word2Category);
		}
	}

    public void UpdateRapText()
    {
		string w1 = RapWordsCategories[word1Category];
		string w2 = RapWordsCategories[word2Category];
		string wo1 = currentReplaceWord1;
		string wo2 = currentReplaceWord2;

		// Shows the prompt and choices for the slot about to be filled: word 1 at step 0, word 2
		// at step 1.
		if (currentword == 0)
		{
			bubbleText.text = " A " + RapWordsCategories[word1Category] + "...";
			SetButtonWords(word1Category);
		}
		if (currentword == 1)
		{
			bubbleText.text = " A " + RapWordsCategories[word2Category] + "...";
			SetButtonWords(word2Category);
        }
		
		string templine = currentRapLine;
		if (currentword == 0)
		{
			// Shows the line cut off at the first tag, with a colored "....." for the pending
			// word.
			currentRapText.text = templine.Remove(templine.IndexOf("%" + w1 + "%"));
			currentRapText.text += colorstart + "....." + colorend;
		}
		else if (currentword == 1)
		{
			currentRapText.text = ReplaceFirstWord(templine, w1, wo1);
			// After word 1 is placed, the line is cut at the second tag and a placeholder is
			// added.
			currentRapText.text = currentRapText.text.Remove(currentRapText.text.IndexOf("%" + w2 + "%"));
			currentRapText.text += colorstart + "....." + colorend;
		}
		else if (currentword == 2)
		{
			currentRapText.text = ReplaceFirstWord(templine, w1, wo1);
			currentRapText.text = ReplaceWord(currentRapText.text, w2, wo2);
		}

		// Advances to the next slot; Line*Button resets this to 0 for each new line.
		currentword += 1;
    }

	/// <summary>
	/// Line2Button, Line3Button and Line4Button follow the same steps: pick the template and its
	/// text field, set the state, parse the slots, then show the first prompt.
	/// </summary>
	public void Line1Button()
	{
		currentRapLine = RapLine1;
		currentRapText = rapLineText1;
		currentState = 2;
		currentword = 0;

		SetProgress();
		ParseNextRapLine();
		UpdateRapText();
	}

	public void Line2Button()
	{
		currentRapLine = RapLine2;
		currentRapText = rapLineText2;
		currentState = 3;
		currentword = 0;
        
		SetProgress();
		ParseNextRapLine();
		UpdateRapText();
	}

	public void Line3Button()
	{
		currentRapLine = RapLine3;
		currentRapText = rapLineText3;
		currentState = 4;
		currentword = 0;

		SetProgress();
		ParseNextRapLine();
		UpdateRapText();

	}

	public void Line4Button()
	{
		currentRapLine = RapLine4;
		currentRapText = rapLineText4;
		currentState = 5;
		currentword = 0;
        
		SetProgress();
		ParseNextRapLine();
		UpdateRapText();

	}

	public void PrePublish()
	{
		bubbleText.text = "Time to publish!";
        
		rapButton1.transform.parent.gameObject.SetActive (false);
		rapButton2.transform.parent.gameObject.SetActive (false);
		rapButton3.transform.parent.gameObject.SetActive (false);
		rapButton4.transform.parent.gameObject.SetActive (false);
		rapButton5.transform.parent.gameObject.SetActive (false);
        
		publishButton.gameObject.SetActive (true);
		refreshButton.gameObject.SetActive (false);
		wordWriteButton.SetActive (false);
        
		currentState = 6;
		SetProgress();

		// Copies the displayed text, so the stored lines hold the chosen words rather than the
		// %tags%.
		currentRapTitle = titleText.text;
		currentRapLine1 = rapLineText1.text;
		currentRapLine2 = rapLineText2.text;
		currentRapLine3 = rapLineText3.text;
		currentRapLine4 = rapLineText4.text;

		// delete color formats 
		currentRapLine1 = currentRapLine1.Replace (colorstart, string.Empty);
		currentRapLine1 = currentRapLine1.Replace (colorend, string.Empty);
		currentRapLine1 = currentRapLine1.Replace (colorstart, string.Empty);
		currentRapLine1 = currentRapLine1.Replace (colorend, string.Empty);

		currentRapLine2 = currentRapLine2.Replace (colorstart, string.Empty);
		currentRapLine2 = currentRapLine2.Replace (colorend, string.Empty);
		currentRapLine2 = currentRapLine2.Replace (colorstart, string.Empty);
		currentRapLine2 = currentRapLine2.Replace (colorend, string.Empty);

		currentRapLine3 = currentRapLine3.Replace (colorstart, string.Empty);
		currentRapLine3 = currentRapLine3.Replace (colorend, string.Empty);
		currentRapLine3 = currentRapLine3.Replace (colorstart, string.Empty);
		currentRapLine3 = currentRapLine3.Replace (colorend, string.Empty);

		currentRapLine4 = currentRapLine4.Replace (colorstart, string.Empty);
		currentRapLine4 = currentRapLine4.Replace (colorend, string.Empty);
		currentRapLine4 = currentRapLine4.Replace (colorstart, string.Empty);
		currentRapLine4 = currentRapLine4.Replace (colorend, string.Empty);



		LyricVideoData lyricData = new LyricVideoData();
			
		float time = 0.0f;

		LyricVideoData.LineSettings lineSettings;
		// The four lines use the four background and textCutout combinations in order: off/off,
		// off/on, on/off and on/on.
		lineSettings = lyricData.LineSetting(0);
		lineSettings.background = false;
		lineSettings.textCutout = false;
		lineSettings.startTime = time;
		foreach( string rapWord in currentRapLine1.Split(null) )
		{
			lyricData.Add(0, rapWord.ToUpper(), time );
			time += 0.5f;
		}
		lineSettings.endTime = time;


		lineSettings = lyricData.LineSetting(1);
		lineSettings.background = false;
		lineSettings.textCutout = true;
		lineSettings.startTime = time;
		foreach( string rapWord in currentRapLine2.Split(null) )
		{
			lyricData.Add(1, rapWord.ToUpper(), time );
			time += 0.5f;
		}
		lineSettings.endTime = time;
		
		lineSettings = lyricData.LineSetting(2);
		lineSettings.background = true;
		lineSettings.textCutout = false;
		lineSettings.startTime = time;
		foreach( string rapWord in currentRapLine3.Split(null) )
		{
			lyricData.Add(2, rapWord.ToUpper(), time );
			time += 0.5f;
		}
		lineSettings.endTime = time;
		
		lineSettings = lyricData.LineSetting(3);
		lineSettings.background = true;
		lineSettings.textCutout = true;
		lineSettings.startTime = time;
		foreach( string rapWord in currentRapLine4.Split(null) )
		{
			lyricData.Add(3, rapWord.ToUpper(), time );
			time += 0.5f;
		}
		lineSettings.endTime = time;


		lyricData.Save( LyricVideoData.TestPath );
	}

	public void Publish()
    {
		// When a ScriptManager instance exists, completion is recorded as a variable; otherwise
		// the lyric video scene is loaded directly.
		if (ScriptManager.Instance != null)
		{
			gtVariableTable.SetValue( "t_ftue_rap_complete", 1 );
		}
		else
		{
			LaunchLyricVideo();
		}
	}
	
	public void LaunchLyricVideo()
	{
		Application.LoadLevel( "lyricvideo_mock" );
	}

    public void RandomizeTitle()
    {

        // The int overload of Random.Range excludes the upper bound, giving 0, 1 or 2.
        int num = UnityEngine.Random.Range(0, 3);

        switch (num)
        {
            case 0:
                titleText.text = "Lost Biggy Track";
                break;
            case 1:
                titleText.text = "Tater Haters";
                break;
            case 2:
                titleText.text = "Some Pun by Dexter";
                break;
            case 3:
                titleText.text = "Not so Random Title";
                break;
        }

    }
    
	void Update()
	{
	
	}
}
