/*
 * Runs a multi-page menu for writing a rap. The player picks a mode (raplibs, freestyle or
 * random), for raplibs picks a theme, then edits lyrics, names the rap and publishes it. Every
 * page change goes through SwitchToPage, which hides the old page, shows the new one, keeps the
 * back-key stack in step and moves the progress pip. Lyrics come either from rapGenData, which
 * Start loads from two CSV resources, or from the freestyle page. IterateRapLines feeds both the
 * finalize preview and the saved record. Static CurrentRap and MustCompleteRap are set before the
 * menu opens and change how Start begins.
 */
using UnityEngine;

public class StarMixtapeMenu : MonoBehaviour
{
	private enum Page
	{
		/// <summary>
		/// None is the starting value of currentPage, so the first SwitchToPage has no page to
		/// hide.
		/// </summary>
		None,
		ModeSelect,
		ThemeSelect,
		LyricEdit,
		FreestyleEdit,
		Finalize
	}

	public enum Mode
	{
		Raplibs,
		Freestyle,
		Random
	}

	/// <summary>
	/// TitleIsValid, EditTitle and OnTitleChanged compare against this same text written as a
	/// literal, so every copy must stay identical.
	/// </summary>
	private const string defaultTitle = "Next Hit Single...";

	private const int maxTitleLength = 26;

	/// <summary>
	/// Holds the lyric and word tables that Start loads; it is created with the component so
	/// themePage.Init can be given it.
	/// </summary>
	private StarRapGenData rapGenData = new StarRapGenData();

	public StarRaplibInputBox inputBoxTitle;

	public StarMixtapeMenuModePage modePage;

	public Animator modePageChoicesAnimator;

	public StarMixtapeMenuThemePage themePage;

	public StarMixtapeMenuEditPage editPage;

	public StarMixtapeMenuFreestylePage freePage;

	public GameObject finalizePage;

	public GameObject titlePopup;

	public UnityEngine.UI.Text titlePopupText;

	public UnityEngine.UI.Button titlePopupDoneButton;

	public GameObject cancelConfirmPopup;

	public GameObject loseProgressConfirmPopup;

	public GameObject progressGroup;

	public GameObject progressPip;

	public UnityEngine.UI.Text textFinalRap;

	public GameObject SavingPopupDialog;

	public UnityEngine.UI.Toggle RaplibsButton;

	public UnityEngine.UI.Toggle FreestyleButton;

	public UnityEngine.UI.Toggle RandomButton;

	/// <summary>
	/// OnDestroy invokes this once and then clears it, so subscribers must register again for each
	/// new menu.
	/// </summary>
	public static System.Action OnMixtapeClosed;

	private string rapTitle = "Next Hit Single...";

	private Page currentPage;

	private Mode mode;

	/// <summary>
	/// Lines generated for the selected theme; null means none yet. Mode select and theme select
	/// clear it, and GotoLyricEdit regenerates it only when the theme has changed.
	/// </summary>
	private StarRapGenData.Raplibs raplibsData;

	/// <summary>
	/// Set when GotoFinalize is blocked by an invalid title, so that dismissing the popup with a
	/// valid title carries on to finalize.
	/// </summary>
	private bool gotoFinalizeAfterPopup;

	public System.Collections.Generic.List<UnityEngine.UI.Text> textRapTitles = new System.Collections.Generic.List<UnityEngine.UI.Text>();

	public System.Collections.Generic.List<GameObject> progressBoxes = new System.Collections.Generic.List<GameObject>();

	public System.Collections.Generic.List<UnityEngine.UI.Button> closeButtons = new System.Collections.Generic.List<UnityEngine.UI.Button>();

	/// <summary>
	/// Read once in Start and reset there; when true, every close button is hidden so the rap must
	/// be finished.
	/// </summary>
	public static bool MustCompleteRap { get; set; }

	public static bool Exists { get; private set; }

	/// <summary>
	/// A rap being reopened. When it is set, Start jumps straight to finalize, and Publish updates
	/// this record in place instead of creating a new one.
	/// </summary>
	public static PlayerSave.RapData CurrentRap { get; set; }

	public void CancelMixtape()
	{
		// On the first page nothing has been written yet, so the menu root is destroyed without
		// asking; later pages ask for confirmation first.
		if (currentPage == Page.None || currentPage == Page.ModeSelect)
		{
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
		}
		else
		{
			Safe.SetActive(cancelConfirmPopup, true);
			// The back key presses the popup's own cancel button found by path, so the prefab must
			// keep "content/btn_cancel".
			BackKeyManager.Instance.AddToStack(cancelConfirmPopup, delegate
			{
				cancelConfirmPopup.transform.Find("content/btn_cancel").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			});
		}
	}

	public void OnConfirmCancelMixtape()
	{
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
		pellaNo.gtVariableTable.SetValue("t_rap_complete", 0);
		StarSocialUtil component = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		if (component != null)
		{
			component.OpenBeatbook("profile");
		}
	}

	public void GotoModeSelect()
	{
		raplibsData = null;
		rapTitle = "Next Hit Single...";
		SetTitleTexts(rapTitle);
		SwitchToPage(Page.ModeSelect);
		// Runs only once the variable table is ready; an unlock value of 0 means locked. For
		// example, mode Random with unlock_mixtape_randomized at 0 falls back to Raplibs.
		if (pellaNo.gtVariableTable.IsInititialized())
		{
			bool freestyleLocked = false;
			int freestyleUnlock = pellaNo.gtVariableTable.GetValue("unlock_mixtape_freestyle");
			freestyleLocked = ((freestyleUnlock == 0) ? true : false);
			bool randomizedLocked = false;
			int randomizedUnlock = pellaNo.gtVariableTable.GetValue("unlock_mixtape_randomized");
			randomizedLocked = ((randomizedUnlock == 0) ? true : false);
			if ((mode == Mode.Freestyle && freestyleLocked) || (mode == Mode.Random && randomizedLocked))
			{
				SetMode(Mode.Raplibs);
			}
		}
	}

	private void SetMode(Mode newMode)
	{
		mode = newMode;
		if (modePageChoicesAnimator != null)
		{
			// Animator GameMode values: Raplibs 1, Freestyle 2, and Random takes the default 3.
			int value = mode switch
			{
				Mode.Raplibs => 1, 
				Mode.Freestyle => 2, 
				_ => 3, 
			};
			modePageChoicesAnimator.SetInteger("GameMode", value);
		}
	}

	public void GotoThemeSelect()
	{
		raplibsData = null;
		rapTitle = "Next Hit Single...";
		SetTitleTexts(rapTitle);
		SwitchToPage(Page.ThemeSelect);
		themePage.ClearTheme();
	}

	public void GotoLyricEdit()
	{
		SwitchToPage(Page.LyricEdit);
		// Returning from finalize with the same theme keeps the words the player chose; a new
		// theme or no data means generating 4 fresh lines.
		if (raplibsData == null || raplibsData.theme != themePage.SelectedTheme)
		{
			raplibsData = rapGenData.GetRablibsData(themePage.SelectedTheme, 4, editPage.raplibOptions.Count);
		}
		// The second argument is true only in Random mode.
		editPage.EnableWithRaplibMode(raplibsData, mode == Mode.Random);
	}

	public void GotoFreestyle()
	{
		SwitchToPage(Page.FreestyleEdit);
		freePage.EnableWithFreestyleMode();
	}

	public void GotoFinalize()
	{
		// Remembers the request and opens the title popup; OnTitlePopupDismissed calls back here
		// once the title is valid.
		if (!TitleIsValid())
		{
			gotoFinalizeAfterPopup = true;
			EditTitleWithPopup();
			return;
		}
		string text = string.Empty;
		// Each line is followed by a newline, so four raplib lines give four newline-terminated
		// rows.
		foreach (string iterateRapLine in IterateRapLines)
		{
			text += iterateRapLine;
			text += '\n';
		}
		textFinalRap.text = text;
		if (!TitleIsValid())
		{
			rapTitle = "THIS IS A BUG TELL JORDAN";
		}
		SetTitleTexts(rapTitle);
		SwitchToPage(Page.Finalize);
	}

	private System.Collections.Generic.IEnumerable<string> IterateRapLines
	{
		// Lazily evaluated, so each enumeration rebuilds the lines from current state. Raplibs and
		// Random both read the 4 generated lines, Freestyle reads the freestyle page, and it
		// yields nothing when its source is missing.
		get
		{
			if (mode == Mode.Raplibs || mode == Mode.Random)
			{
				if (raplibsData == null)
				{
					yield break;
				}
				for (int i = 0; i < 4; i++)
				{
					yield return raplibsData.BuildCompletedLine(i);
				}
			}
			else
			{
				if (!(freePage != null))
				{
					yield break;
				}
				foreach (string finalLine in freePage.GetFinalLines())
				{
					yield return finalLine;
				}
			}
		}
	}

	public void RandomizeAll()
	{
		// The theme is picked first because generating the lines depends on it; SetRandomWords
		// then fills every blank.
		themePage.SetRandomTheme();
		raplibsData = rapGenData.GetRablibsData(themePage.SelectedTheme, 4, editPage.raplibOptions.Count);
		SetRandomWords();
	}

	public void RandomizeRemainingLyrics()
	{
		// Fills only the blanks that are still empty, whereas RandomizeAllLyrics replaces every
		// word.
		SetRandomWords();
		editPage.CloseOptions();
		editPage.RevealAll();
	}

	public void RandomizeAllLyrics()
	{
		SetRandomWords(replaceExisting: true);
		editPage.CloseOptions();
		editPage.RevealAll();
	}

	public void EditTitle()
	{
		string text = rapTitle;
		// The placeholder is shown as an empty field so the player does not have to delete it.
		if (rapTitle == "Next Hit Single...")
		{
			text = string.Empty;
		}
		Vector3 localPosition = inputBoxTitle.gameObject.transform.localPosition;
		localPosition.y -= 9000f;
		inputBoxTitle.gameObject.transform.localPosition = localPosition;
		inputBoxTitle.MaxCharacters = maxTitleLength;
		inputBoxTitle.Show(text);
		// Each call adds the listener and OnTitleChanged removes it, so one edit gives one
		// callback.
		inputBoxTitle.OnValidStringFinished.AddListener(OnTitleChanged);
	}

	public void EditTitleWithPopup()
	{
		Safe.SetActive(titlePopup, true);
		Safe.SetInteractable(titlePopupDoneButton, TitleIsValid());
		BackKeyManager.Instance.AddToStack(titlePopup);
	}

	private void OnTitleChanged()
	{
		inputBoxTitle.OnValidStringFinished.RemoveListener(OnTitleChanged);
		rapTitle = inputBoxTitle.CurrentString;
		// An empty entry reverts to the placeholder, which keeps TitleIsValid false and the Done
		// button disabled.
		if (string.IsNullOrEmpty(rapTitle))
		{
			rapTitle = "Next Hit Single...";
		}
		SetTitleTexts(rapTitle);
		if (titlePopupText != null)
		{
			titlePopupText.color = ((!TitleIsValid()) ? Color.gray : Color.black);
		}
		Safe.SetInteractable(titlePopupDoneButton, TitleIsValid());
	}

	public void OnTitlePopupDismissed()
	{
		Safe.SetActive(titlePopup, false);
		// A dismissal while the title is invalid leaves the flag set, so a later valid dismissal
		// still continues to finalize.
		if (TitleIsValid() && gotoFinalizeAfterPopup)
		{
			gotoFinalizeAfterPopup = false;
			GotoFinalize();
		}
		BackKeyManager.Instance.RemoveFromStack(titlePopup);
	}

	public void Publish()
	{
		if (!TitleIsValid())
		{
			EditTitleWithPopup();
			return;
		}
		PlayerSave.RapData rapData = null;
		if (StarPlayerInfo.Instance != null)
		{
			// Reusing CurrentRap overwrites the earlier record on republish. The mode is stored by
			// enum name, for example "Freestyle".
			rapData = (CurrentRap ?? new PlayerSave.RapData());
			rapData.title = rapTitle;
			rapData.mixtapeMode = mode.ToString();
			rapData.mixtapeTheme = themePage.SelectedTheme;
			// raplibsData is non-null only after raplibs or random generation; word choices are
			// saved in allWords order.
			if (raplibsData != null)
			{
				rapData.allLyricsRandom = raplibsData.AllWordsChosenAtRandom;
				rapData.raplibWordChoices.Clear();
				foreach (StarRapGenData.Raplibs.Word allWord in raplibsData.allWords)
				{
					rapData.raplibWordChoices.Add(allWord.selectedWord);
				}
			}
			else
			{
				rapData.allLyricsRandom = false;
			}
			// Cleared before AddRange so that republishing replaces the lines instead of appending
			// to them.
			rapData.lines.Clear();
			rapData.lines.AddRange(IterateRapLines);
			StarPlayerInfo.Instance.StoreRap(rapData);
		}
		if (ScriptManager.Instance != null)
		{
			StarPlayerInfo.Instance.m_PendingRap = rapTitle;
			pellaNo.gtVariableTable.SetString("pending_song_title", rapTitle);
			pellaNo.gtVariableTable.SetString("current_songtitle", rapTitle);
			// current_song_title is set only when there is no current song name. After that, the
			// completion flags are set, freestyle is unlocked on the first publish, and
			// inspiration currency is reset to 0.
			if (StarPlayerInfo.Instance.GetCurrentSong() == null || string.IsNullOrEmpty(StarPlayerInfo.Instance.GetCurrentSong().SongName))
			{
				pellaNo.gtVariableTable.SetString("current_song_title", rapTitle);
			}
			pellaNo.gtVariableTable.SetValue("t_ftue_rap_complete", 1);
			pellaNo.gtVariableTable.SetValue("t_rap_complete", 1);
			if (pellaNo.gtVariableTable.GetValue("unlock_mixtape_freestyle") == 0)
			{
				pellaNo.gtVariableTable.SetValue("unlock_mixtape_freestyle", 1);
			}
			StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("inspiration"), 0);
		}
		// FinishPublish only offers sharing; Close runs later from the share dialog's close
		// callback.
		StartCoroutine(FinishPublish(rapData));
	}

	private System.Collections.IEnumerator FinishPublish(PlayerSave.RapData protoRap)
	{
		ShowOptionToShareLyrics();
		yield break;
	}

	private void Close()
	{
		// Clearing CurrentRap makes the next menu start at mode select.
		CurrentRap = null;
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
		StarSocialUtil component = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		if (component != null)
		{
			component.OpenBeatbook("profile");
		}
	}

	public void OnPressBack()
	{
		// ModeSelect and None do nothing here. From Finalize, GotoLyricEdit keeps the existing
		// words because the theme is unchanged.
		switch (currentPage)
		{
		case Page.ThemeSelect:
			GotoModeSelect();
			break;
		case Page.LyricEdit:
			StartConfirmLoseProgress();
			break;
		case Page.FreestyleEdit:
			StartConfirmLoseProgress();
			break;
		case Page.Finalize:
			if (mode == Mode.Freestyle)
			{
				GotoFreestyle();
			}
			else
			{
				GotoLyricEdit();
			}
			break;
		}
	}

	private void StartConfirmLoseProgress()
	{
		Safe.SetActive(loseProgressConfirmPopup, true);
		BackKeyManager.Instance.AddToStack(loseProgressConfirmPopup, delegate
		{
			loseProgressConfirmPopup.transform.Find("content/btn_cancel").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		});
	}

	public void OnConfirmBackLoseProgress()
	{
		// Discards freestyle lines and deletes the stored rap being edited. Raplibs lyric editing
		// goes back to theme select; Random and Freestyle have no theme step, so they go to mode
		// select.
		if (freePage != null)
		{
			freePage.ClearAllLines();
		}
		if (CurrentRap != null)
		{
			StarPlayerInfo.Instance.RemoveStoredRap(CurrentRap);
			CurrentRap = null;
		}
		Safe.SetActive(loseProgressConfirmPopup, false);
		if (currentPage == Page.LyricEdit && mode == Mode.Raplibs)
		{
			GotoThemeSelect();
		}
		else
		{
			GotoModeSelect();
		}
	}

	public void OnPressModeRaplibs()
	{
		SetMode(Mode.Raplibs);
	}

	public void OnPressModeFreestyle()
	{
		SetMode(Mode.Freestyle);
	}

	public void OnPressModeRandom()
	{
		SetMode(Mode.Random);
	}

	public void OnPressModeStart()
	{
		if (mode == Mode.Raplibs)
		{
			GotoThemeSelect();
		}
		else if (mode == Mode.Freestyle)
		{
			GotoFreestyle();
		}
		else if (mode == Mode.Random)
		{
			RandomizeAll();
			GotoLyricEdit();
		}
	}

	private void SetRandomWords(bool replaceExisting = false)
	{
		// Requires raplibsData to be non-null; callers reach this only after generation has run.
		foreach (StarRapGenData.Raplibs.Word allWord in raplibsData.allWords)
		{
			if (string.IsNullOrEmpty(allWord.selectedWord) || replaceExisting)
			{
				allWord.SetRandomOption();
			}
		}
	}

	private void SwitchToPage(Page page)
	{
		// Switching to the current page is a no-op, which avoids pushing the same page onto the
		// back stack twice.
		if (page != currentPage)
		{
			// The old page is hidden before the new one is shown, so its back-stack entry is
			// removed before the new entry is pushed.
			ShowPage(currentPage, show: false);
			currentPage = page;
			ShowPage(currentPage, show: true);
		}
	}

	private void ShowPage(Page page, bool show)
	{
		switch (page)
		{
		case Page.ModeSelect:
			modePage.gameObject.SetActive(show);
			if (show)
			{
				switch (mode)
				{
				case Mode.Random:
					// Simulates a click on the toggle for the current mode so the toggle group
					// matches the mode when the page reappears.
					RandomButton.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
					break;
				case Mode.Freestyle:
					FreestyleButton.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
					break;
				default:
					RaplibsButton.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
					break;
				}
			}
			AddStepToBackKey(modePage.gameObject, show);
			break;
		case Page.ThemeSelect:
			themePage.gameObject.SetActive(show);
			AddStepToBackKey(themePage.gameObject, show);
			break;
		case Page.LyricEdit:
			editPage.gameObject.SetActive(show);
			AddStepToBackKey(editPage.gameObject, show);
			break;
		case Page.FreestyleEdit:
			freePage.gameObject.SetActive(show);
			AddStepToBackKey(freePage.gameObject, show);
			break;
		case Page.Finalize:
			finalizePage.SetActive(show);
			AddStepToBackKey(finalizePage.gameObject, show);
			break;
		}
		// Runs on both the hide and the show call; the result depends only on currentPage.
		RefreshProgressPip();
	}

	private void AddStepToBackKey(GameObject go, bool show)
	{
		if (show)
		{
			// Each page's back key presses its own close or left-arrow button found by path, so
			// these paths must match the prefab hierarchy.
			if (go == modePage.gameObject)
			{
				BackKeyManager.Instance.AddToStack(go, delegate
				{
					go.transform.Find("btn_close_SelectMode").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
				});
			}
			else if (go == themePage.gameObject)
			{
				BackKeyManager.Instance.AddToStack(go, delegate
				{
					go.transform.Find("bttom/arrow_left").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
				});
			}
			else
			{
				BackKeyManager.Instance.AddToStack(go, delegate
				{
					go.transform.Find("bottom/arrow_left").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
				});
			}
		}
		else
		{
			BackKeyManager.Instance.RemoveFromStack(go);
		}
	}

	private void SetTitleTexts(string str)
	{
		foreach (UnityEngine.UI.Text textRapTitle in textRapTitles)
		{
			Safe.SetText(textRapTitle, str);
		}
	}

	private bool TitleIsValid()
	{
		// Null, empty and the placeholder all count as invalid.
		if (string.IsNullOrEmpty(rapTitle) || rapTitle == "Next Hit Single...")
		{
			return false;
		}
		return true;
	}

	private void RefreshProgressPip()
	{
		// Raplibs has 4 steps: mode, theme, lyrics, finalize. Freestyle and Random have 3 because
		// there is no theme step. For example, Raplibs on finalize shows 4 boxes with the pip in
		// box 3, and Random on finalize shows 3 boxes with the pip in box 2.
		switch (currentPage)
		{
		case Page.ModeSelect:
			SetNumProgressBoxes(0);
			break;
		case Page.ThemeSelect:
			SetNumProgressBoxes(4);
			SetProgressPip(1);
			break;
		case Page.LyricEdit:
			SetNumProgressBoxes((mode == Mode.Raplibs) ? 4 : 3);
			SetProgressPip((mode == Mode.Raplibs) ? 2 : 1);
			break;
		case Page.FreestyleEdit:
			SetNumProgressBoxes(3);
			SetProgressPip(1);
			break;
		case Page.Finalize:
			SetNumProgressBoxes((mode == Mode.Raplibs) ? 4 : 3);
			SetProgressPip((mode == Mode.Raplibs) ? 3 : 2);
			break;
		}
	}

	private void SetNumProgressBoxes(int num)
	{
		// A count of 0 hides the whole group; otherwise box i shows when i is below num.
		Safe.SetActive(progressGroup, num > 0);
		for (int i = 0; i < progressBoxes.Count; i++)
		{
			Safe.SetActive(progressBoxes[i], i < num);
		}
	}

	private void SetProgressPip(int index)
	{
		// An index outside the list leaves the pip where it is.
		if (index < progressBoxes.Count && progressBoxes[index] != null && progressPip != null)
		{
			progressPip.transform.SetParent(progressBoxes[index].transform);
			progressPip.transform.localPosition = Vector3.zero;
		}
	}

	private void ShowOptionToShareLyrics()
	{
		StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();
		// It is a first time when there is no current song, or when neither the song nor this menu
		// has a rap. string.Format then puts the title into any {0} in the chosen text.
		bool firstTime = currentSong == null || (currentSong.Rap == null && CurrentRap == null);
		string text = null;
		text = ((!firstTime) ? pellaNo.gtVariableTable.GetString("songshare_info_textrap_secondtime") : pellaNo.gtVariableTable.GetString("songshare_info_textrap_firsttime"));
		if (!string.IsNullOrEmpty(text))
		{
			text = string.Format(text, rapTitle);
		}
		StarShareRapDialogController.RapShareData rapShareData = new StarShareRapDialogController.RapShareData();
		rapShareData.version = StarShareRapDialogController.RapShareData.EVersion.WriteOrModifyLyrics;
		rapShareData.rapTitle = rapTitle;
		rapShareData.author = StarPlayerInfo.Instance.m_CharacterFirstName;
		rapShareData.zenmetorId = NetworkUserProxy.Instance.ZenmetorId;
		// The lyrics are taken from the finalize text, so GotoFinalize must have run before
		// publishing.
		rapShareData.rapLyrics = textFinalRap.text;
		rapShareData.shareInfo = text;
		rapShareData.onCloseCallback = Close;
		StarSocialUtil component = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		component.OfferToShareLyrics(rapShareData);
	}

	private void Awake()
	{
		Exists = true;
	}

	private void Start()
	{
		// This Opened event is paired with Closed in OnDestroy.
		pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EOverlayMenu.Opened);
		// The CSVs load before themePage.Init, which receives rapGenData.
		rapGenData.LoadRapsFromCSV("Mixtape/rapgen_lyrics");
		rapGenData.LoadWordsFromCSV("Mixtape/rapgen_words");
		themePage.Init(this, rapGenData);
		if (CurrentRap == null)
		{
			SetMode(Mode.Raplibs);
			SwitchToPage(Page.ModeSelect);
		}
		else
		{
			// A reopened rap is treated as freestyle: its lines go into the freestyle page, and
			// back from finalize leads to freestyle editing. The title is set first so
			// GotoFinalize's title check can pass.
			rapTitle = CurrentRap.title;
			SetTitleTexts(rapTitle);
			freePage.Init(CurrentRap.lines);
			SetMode(Mode.Freestyle);
			GotoFinalize();
		}
		if (MustCompleteRap)
		{
			MustCompleteRap = false;
			foreach (UnityEngine.UI.Button closeButton in closeButtons)
			{
				Safe.SetActive(closeButton, false);
			}
		}
	}

	private void OnDestroy()
	{
		pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EOverlayMenu.Closed);
		Exists = false;
		// Invoked at most once per subscription set, then cleared.
		if (OnMixtapeClosed != null)
		{
			OnMixtapeClosed();
			OnMixtapeClosed = null;
		}
	}
}
