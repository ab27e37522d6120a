/*
 * Drives the fill-in-the-blank editing page. It binds a raplib data set to the rap line views,
 * tracks which word is being edited, and shows that word's options. It then writes the player's
 * pick, random pick or typed custom word back into the data. Line views report word presses
 * through the callback wired in EnableWithRaplibMode, and every pick flows through SetRaplibText
 * into the data and the line's edit box. The options animator's "edit" flag is the shared mode
 * switch: the proceed buttons, the option text animation and the lines' scroll target all read or
 * set it. Lines are revealed one after another through AdvanceLines and OnLineAdvanceComplete,
 * while Update eases the line and paper containers toward a target position.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo.Utilities;

public class StarMixtapeMenuEditPage : MonoBehaviour
{
  public Animator optionsAnimator;
  public DuoButton buttonChooseWord;
  public DuoButton buttonProceed;
  public GameObject raplibTemplate;
  public StarRaplibInputBox inputBox;
  public Text textTheme;
  public GameObject randomizeAllButton;
  public GameObject customOptionSelected;
  public List<StarMixtapeMenuRaplibButton> raplibOptions = new List<StarMixtapeMenuRaplibButton>();
  public List<StarMixtapeMenuRapLine> rapLines = new List<StarMixtapeMenuRapLine>();
  private StarRapGenData.Raplibs rapLibData;
  /// <summary>
  /// Furthest word, in line-then-word order, that has received a non-empty word; -1 until then.
  /// </summary>
  private int highestLineIndex = -1;
  private int highestWordIndex = -1;
  /// <summary>
  /// Highest line index selected so far, raised in RefreshSelectedOptionUI; -1 means none yet.
  /// OnPressConfirmRaplibOption compares against it to decide when more lines must be revealed.
  /// </summary>
  private int numVisibleLines = -1;
  /// <summary>
  /// Word the options panel currently edits; the handlers below index the data with these two
  /// values without range checks.
  /// </summary>
  private int selectedLineIndex;
  private int selectedWordIndex;
  public RectTransform paperParent;
  public RectTransform linesParent;
  public RectTransform linesTopBound;
  public RectTransform linesBotBound;
  /// <summary>
  /// Offset of the paper from the lines container, captured in Awake so the paper can follow the
  /// lines while they move.
  /// </summary>
  private Vector3 paperParentOffset;
  private Vector3 linesParentDefault;
  private Vector3 linesTargetPosition;
  /// <summary>
  /// Tween progress from 0 to 1; below 1 Update keeps moving the lines, and 1 means idle.
  /// </summary>
  private float linesTween_t = 1f;

  public void EnableWithRaplibMode(StarRapGenData.Raplibs data, bool showRandomizeButton)
  {
    // Progress counters reset only when a different data set is passed, so reopening the page with
    // the same data keeps them.
    if (this.rapLibData != data)
    {
      this.rapLibData = data;
      this.highestLineIndex = -1;
      this.highestWordIndex = -1;
      this.numVisibleLines = -1;
    }
    // Views are paired with data lines by index up to the shorter of the two lists; extra views
    // are left as they were.
    for (int index = 0; index < Mathf.Min(data.lines.Count, this.rapLines.Count); ++index)
    {
      this.rapLines[index].onPressRaplibEditWord = new Action<int, int, bool>(this.OnPressRaplibEditWord);
      this.rapLines[index].InitializeRaplibLine(data.lines[index], this.raplibTemplate);
    }
    // Starts revealing the first unrevealed line before the buttons are refreshed.
    this.AdvanceLines();
    this.RefreshProceedButtons();
    Safe.SetText(this.textTheme, "Theme: " + data.theme);
    Safe.SetActive(this.randomizeAllButton, showRandomizeButton);
  }

  /// <summary>
  /// Leaves edit mode: removes every word highlight, clears the animator's edit flag so the options
  /// panel hides and Proceed shows, and sends the lines back to their default position.
  /// </summary>
  public void CloseOptions()
  {
    foreach (StarMixtapeMenuRapLine rapLine in this.rapLines)
      rapLine.ClearWordSelected();
    this.AnimateToFullpage();
    this.RefreshProceedButtons();
  }

  public void RevealAll()
  {
    foreach (StarMixtapeMenuRapLine rapLine in this.rapLines)
    {
      rapLine.RefreshAllWordText();
      rapLine.AdvanceAll(new Action<StarMixtapeMenuRapLine>(this.OnLineAdvanceComplete));
    }
    this.RefreshProceedButtons();
  }

  /// <summary>
  /// Entry point for word presses from the line views and for stepping to the next word. With
  /// withPause the move into edit mode waits two seconds, but the option list and highlight update
  /// at once.
  /// </summary>
  public void OnPressRaplibEditWord(int lineIndex, int wordIndex, bool withPause)
  {
    this.selectedLineIndex = lineIndex;
    this.selectedWordIndex = wordIndex;
    this.SetRaplibOptions(lineIndex, wordIndex);
    if (withPause)
      this.StartCoroutine(this.PauseAndUpdateLine(lineIndex));
    else
      this.UpdateLine(lineIndex);
  }

  private IEnumerator PauseAndUpdateLine(int lineIndex)
  {
    yield return new WaitForSeconds(2f);
    this.UpdateLine(lineIndex);
  }

  private void UpdateLine(int lineIndex)
  {
    this.AnimateToEditLine(lineIndex);
    this.RefreshProceedButtons();
    this.RefreshSelectedOptionUI();
  }

  /// <summary>
  /// Closes first and then runs the confirm step, so if the current word is filled the next word is
  /// selected and edit mode is entered again.
  /// </summary>
  public void OnPressCloseRaplibEditWord()
  {
    this.CloseOptions();
    this.OnPressConfirmRaplibOption();
  }

  /// <summary>
  /// The data picks one of the word's options at random, and the returned word is stored and shown.
  /// </summary>
  public void OnPressRaplibRandomOption()
  {
    string selectedWord = this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].selectedWord;
    this.SetRaplibText(this.selectedLineIndex, this.selectedWordIndex, this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].SetRandomOption());
    this.RefreshProceedButtons();
    this.RefreshSelectedOptionUI();
  }

  public void OnPressRaplibOption(int optionIndex)
  {
    string selectedWord = this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].selectedWord;
    string word = this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].options[optionIndex];
    // Clearing the random flag marks the word as picked by hand.
    this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].playerChoseAtRandom = false;
    this.SetRaplibText(this.selectedLineIndex, this.selectedWordIndex, word);
    this.RefreshProceedButtons();
    this.RefreshSelectedOptionUI();
  }

  public void OnPressRaplibCustom()
  {
    // Shifts the input box 9000 local units down each time it opens, caps typed words at 14
    // characters, prefills the current word and waits for OnValidStringFinished.
    Vector3 localPosition = this.inputBox.gameObject.transform.localPosition with
    {
      y = this.inputBox.gameObject.transform.localPosition.y - 9000f
    };
    this.inputBox.gameObject.transform.localPosition = localPosition;
    this.inputBox.MaxCharacters = 14;
    this.inputBox.Show(this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].selectedWord);
    this.inputBox.OnValidStringFinished.AddListener(new UnityEngine.Events.UnityAction(this.OnRaplibCustomFinished));
  }

  public void OnPressConfirmRaplibOption()
  {
    if (!string.IsNullOrEmpty(this.rapLibData.GetSelectedWord(this.selectedLineIndex, this.selectedWordIndex)))
    {
      if (this.selectedLineIndex >= this.numVisibleLines)
        this.AdvanceLines();
      else if (this.rapLibData.GetWord(this.selectedLineIndex, this.selectedWordIndex + 1) != null)
        this.OnPressRaplibEditWord(this.selectedLineIndex, this.selectedWordIndex + 1, false);
      else
        this.OnPressRaplibEditWord(this.selectedLineIndex + 1, 0, false);
    }
    this.RefreshProceedButtons();
  }

  private void RefreshSelectedOptionUI()
  {
    // Highlights the option button matching the stored word; an index of -1 with a non-empty word
    // turns on the custom marker instead.
    int selectedIndex = this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].GetSelectedIndex();
    this.numVisibleLines = Mathf.Max(this.numVisibleLines, this.selectedLineIndex);
    for (int index = 0; index < this.raplibOptions.Count; ++index)
      this.raplibOptions[index].SetSelected(index == selectedIndex);
    Safe.SetActive(this.customOptionSelected, selectedIndex == -1 && !string.IsNullOrEmpty(this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].selectedWord));
  }

  private void OnRaplibCustomFinished()
  {
    // Removes its own listener so later uses of the shared input box do not write into this word,
    // then stores the typed string as a hand-picked word.
    this.inputBox.OnValidStringFinished.RemoveListener(new UnityEngine.Events.UnityAction(this.OnRaplibCustomFinished));
    this.rapLibData.lines[this.selectedLineIndex].words[this.selectedWordIndex].playerChoseAtRandom = false;
    this.SetRaplibText(this.selectedLineIndex, this.selectedWordIndex, this.inputBox.CurrentString);
    this.RefreshProceedButtons();
    this.RefreshSelectedOptionUI();
  }

  private void SetRaplibText(int lineIndex, int wordIndex, string word)
  {
    this.rapLibData.SetSelectedWord(lineIndex, wordIndex, word);
    if (this.rapLines.IsValidIndex<StarMixtapeMenuRapLine>(lineIndex))
      this.rapLines[lineIndex].RefreshWordText(wordIndex);
    if (string.IsNullOrEmpty(word) || lineIndex <= this.highestLineIndex && (lineIndex != this.highestLineIndex || wordIndex <= this.highestWordIndex))
      return;
    this.highestLineIndex = lineIndex;
    this.highestWordIndex = wordIndex;
  }

  private void SetRaplibOptions(int lineIndex, int wordIndex)
  {
    List<string> options = this.rapLibData.lines[lineIndex].words[wordIndex].options;
    // Fills option buttons in order and hides those beyond the option count; the text change
    // animates when the panel is already in edit mode.
    for (int index = 0; index < this.raplibOptions.Count; ++index)
    {
      if (index < options.Count)
      {
        this.raplibOptions[index].gameObject.SetActive(true);
        this.raplibOptions[index].SetLib(options[index], this.optionsAnimator.GetBool("edit"));
      }
      else
        this.raplibOptions[index].gameObject.SetActive(false);
    }
    // Highlights the chosen word in its own line and clears the highlight in every other line.
    foreach (StarMixtapeMenuRapLine rapLine in this.rapLines)
    {
      if (rapLine.LineIndex == lineIndex)
        this.rapLines[lineIndex].SetWordSelected(wordIndex);
      else
        rapLine.ClearWordSelected();
    }
  }

  private void AnimateToEditLine(int lineIndex)
  {
    this.optionsAnimator.SetBool("edit", true);
    this.MoveLinesEditMode();
  }

  private void AnimateToFullpage()
  {
    this.optionsAnimator.SetBool("edit", false);
    this.MoveLinesFullMode();
  }

  /// <summary>
  /// Proceed shows only outside edit mode and is enabled only when every word in the data is
  /// filled; Choose Word shows only in edit mode and is enabled when the selected word is filled.
  /// </summary>
  private void RefreshProceedButtons()
  {
    bool active = true;
    foreach (StarRapGenData.Raplibs.Word allWord in this.rapLibData.allWords)
    {
      if (string.IsNullOrEmpty(allWord.selectedWord))
      {
        active = false;
        break;
      }
    }
    bool editMode = this.optionsAnimator.GetBool("edit");
    this.buttonProceed.gameObject.SetActive(!editMode);
    this.buttonProceed.Set(active);
    this.buttonChooseWord.gameObject.SetActive(editMode);
    this.buttonChooseWord.Set(!string.IsNullOrEmpty(this.rapLibData.GetSelectedWord(this.selectedLineIndex, this.selectedWordIndex)));
  }

  private void AdvanceLines()
  {
    int lineIndex = -1;
    int nextBlankWordIndex = -1;
    bool noBlanksLeft = true;
    foreach (StarMixtapeMenuRapLine rapLine in this.rapLines)
    {
      ++lineIndex;
      if (rapLine.HasBlankWords)
        noBlanksLeft = false;
      if (!rapLine.IsRevealed)
      {
        nextBlankWordIndex = rapLine.NextBlankWordIndex;
        rapLine.AdvanceLineReveal(new Action<StarMixtapeMenuRapLine>(this.OnLineAdvanceComplete));
        break;
      }
    }
    if (!noBlanksLeft)
      return;
    this.CloseOptions();
  }

  private void OnLineAdvanceComplete(StarMixtapeMenuRapLine line)
  {
    // Chains the reveal: a line finished with no blanks left hands over to the next line, while a
    // line still holding a blank waits for the player.
    if (line.HasBlankWords)
      return;
    this.AdvanceLines();
  }

  private void Update() => this.MoveLinesUpdate();

  private void Start() => this.raplibTemplate.SetActive(false);

  private void Awake()
  {
    // Stores the start position and the paper offset before any tween can move the lines.
    this.linesParentDefault = this.linesParent.position;
    this.paperParentOffset = this.paperParent.position - this.linesParent.position;
  }

  private void MoveLinesEditMode()
  {
    // Computes the vertical shift that brings the selected line's text inside the top and bottom
    // bounds. Example: text bottom at -40 and bound bottom at 10 shift the lines up by 50. If the
    // text is taller than the bounds, both corrections apply and add up.
    Rect worldRect = this.GetWorldRect(this.rapLines[this.selectedLineIndex].rapText.rectTransform);
    Rect boundsRect = this.GetBoundsRect(this.linesTopBound.position, this.linesBotBound.position);
    Vector3 shift = Vector3.zero;
    if ((double) worldRect.yMin < (double) boundsRect.yMin)
      shift.y += boundsRect.yMin - worldRect.yMin;
    if ((double) worldRect.yMax > (double) boundsRect.yMax)
      shift.y += boundsRect.yMax - worldRect.yMax;
    this.linesTargetPosition = this.linesParent.position + shift;
    this.linesTween_t = 0.0f;
  }

  private void MoveLinesFullMode()
  {
    this.linesTargetPosition = this.linesParentDefault;
    this.linesTween_t = 0.0f;
  }

  private void MoveLinesUpdate()
  {
    // Each frame t grows by the frame time and the lerp restarts from the current position. The
    // move therefore eases out and lands on the target once t reaches 1, about one second after it
    // starts.
    if ((double) this.linesTween_t < 1.0)
    {
      this.linesTween_t = Mathf.Min(this.linesTween_t + Time.deltaTime, 1f);
      this.linesParent.position = Vector3.Lerp(this.linesParent.position, this.linesTargetPosition, this.linesTween_t);
      // The paper copies the lines' new position plus its stored offset.
      this.paperParent.position = this.linesParent.position + this.paperParentOffset;
    }
    // Draws the bounds and the path to the target for debugging.
    Debug.DrawLine(this.linesTopBound.position, this.linesBotBound.position, Color.blue);
    Debug.DrawLine(this.linesParent.position, this.linesTargetPosition, Color.red);
  }

  private Rect GetBoundsRect(Vector3 worldPosTop, Vector3 worldPosBot)
  {
    Rect rect = new Rect((Vector2) worldPosBot, (Vector2) (worldPosTop - worldPosBot));
    Debug.DrawLine((Vector3) rect.min, (Vector3) rect.max, Color.magenta, 2f);
    return rect;
  }

  private Rect GetWorldRect(RectTransform rect)
  {
    // Unity fills the corners as bottom-left, top-left, top-right, bottom-right, so the width
    // comes from corners 0 and 3 and the height from corners 0 and 1.
    Vector3[] fourCornersArray = new Vector3[4];
    rect.GetWorldCorners(fourCornersArray);
    Rect worldRect = new Rect(fourCornersArray[0].x, fourCornersArray[0].y, fourCornersArray[3].x - fourCornersArray[0].x, fourCornersArray[1].y - fourCornersArray[0].y);
    Debug.DrawLine(fourCornersArray[0], fourCornersArray[1], Color.red, 2f);
    Debug.DrawLine(fourCornersArray[1], fourCornersArray[2], Color.green, 2f);
    Debug.DrawLine(fourCornersArray[2], fourCornersArray[3], Color.blue, 2f);
    Debug.DrawLine(fourCornersArray[3], fourCornersArray[0], Color.magenta, 2f);
    Debug.DrawLine((Vector3) worldRect.min, (Vector3) worldRect.max, Color.cyan, 2f);
    return worldRect;
  }
}
