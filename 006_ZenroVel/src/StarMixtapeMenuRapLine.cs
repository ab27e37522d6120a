/*
 * Lays out one rap line for the raplib page. Each blank marker in the line's text is replaced by a
 * run of non-breaking spaces, and an edit box is placed and scaled over each run using glyph
 * positions from the text generator. The text is cut into pieces, each ending at a blank, and the
 * pieces of unfilled words fade in through rich-text color tags. The edit page advances the fade
 * through AdvanceLineReveal or AdvanceAll and is called back once the started fades end. Box
 * presses go up through onPressRaplibEditWord.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo.Utilities;

public class StarMixtapeMenuRapLine : MonoBehaviour
{
  public Text rapText;
  /// <summary>
  /// Width of a blank in non-breaking spaces. Blanks are found by searching for that character, so
  /// the parsed text is expected to contain none of its own.
  /// </summary>
  public int spacesPerRablib = 14;
  public Action<int, int, bool> onPressRaplibEditWord;
  private char nbsp = '\u00A0';
  private StarRapGenData.Raplibs.Line data;
  private List<StarMixtapeMenuRaplibEditBox> raplibs = new List<StarMixtapeMenuRaplibEditBox>();
  private List<StarMixtapeMenuRapLine.TextPiece> pieces = new List<StarMixtapeMenuRapLine.TextPiece>();
  /// <summary>
  /// Pieces waiting to fade in, in order; each moves into fadingPieces when its fade starts.
  /// </summary>
  private List<StarMixtapeMenuRapLine.TextPiece> fadeInQueue = new List<StarMixtapeMenuRapLine.TextPiece>();
  private List<StarMixtapeMenuRapLine.TextPiece> fadingPieces = new List<StarMixtapeMenuRapLine.TextPiece>();
  private Action<StarMixtapeMenuRapLine> onAdvanceComplete;

  public int LineIndex => this.data.lineIndex;

  public bool HasBlankWords => this.NextBlankWordIndex != -1;

  public int NextBlankWordIndex
  {
    get
    {
      if (this.data == null || this.data.words == null)
        return -1;
      for (int nextBlankWordIndex = 0; nextBlankWordIndex < this.data.words.Count; ++nextBlankWordIndex)
      {
        // Only an exact empty string counts as blank; a null word does not.
        if (this.data.words[nextBlankWordIndex].selectedWord == string.Empty)
          return nextBlankWordIndex;
      }
      return -1;
    }
  }

  /// <summary>
  /// True once every queued piece has started fading, even while fades are still running.
  /// </summary>
  public bool IsRevealed => this.fadeInQueue.Count == 0;

  public void AdvanceLineReveal(Action<StarMixtapeMenuRapLine> callback)
  {
    this.AdvanceLineReveal(1, callback);
  }

  public void AdvanceAll(Action<StarMixtapeMenuRapLine> callback)
  {
    this.AdvanceLineReveal(this.fadeInQueue.Count, callback);
  }

  /// <summary>
  /// Starts up to count queued fades from the front of the queue at once. With nothing to start,
  /// the callback runs right away, so a caller chaining reveals still continues.
  /// </summary>
  private void AdvanceLineReveal(int count, Action<StarMixtapeMenuRapLine> callback)
  {
    this.onAdvanceComplete = callback;
    count = Mathf.Clamp(count, 0, this.fadeInQueue.Count);
    if (count == 0)
    {
      this.onAdvanceComplete(this);
      this.onAdvanceComplete = null;
    }
    else
    {
      while (count > 0)
      {
        --count;
        this.StartCoroutine(this.FadeInCoroutine(this.fadeInQueue[0]));
        this.fadingPieces.Add(this.fadeInQueue[0]);
        this.fadeInQueue.RemoveAt(0);
      }
    }
  }

  public void ClearWordSelected() => this.SetWordSelected(-1);

  /// <summary>
  /// Passing -1 deselects every box, since no box index matches it.
  /// </summary>
  public void SetWordSelected(int wordIndex)
  {
    for (int index = 0; index < this.raplibs.Count; ++index)
    {
      StarMixtapeMenuRaplibEditBox raplib = this.raplibs[index];
      raplib.SetSelected(wordIndex == index);
    }
  }

  public void InitializeRaplibLine(StarRapGenData.Raplibs.Line data, GameObject raplibTemplate)
  {
    this.data = data;
    this.StopAllCoroutines();
    this.pieces.Clear();
    this.fadeInQueue.Clear();
    this.fadingPieces.Clear();
    this.onAdvanceComplete = null;
    string blankRun = new string(this.nbsp, this.spacesPerRablib);
    RectTransform rapTextTransform = this.rapText.transform as RectTransform;
    Vector2 size = rapTextTransform.rect.size;
    TextGenerator cachedTextGenerator = this.rapText.cachedTextGenerator;
    TextGenerationSettings generationSettings = this.rapText.GetGenerationSettings(size);
    StarRapGenData.Rap rap = data.rap;
    string text = rap.ParsedString.Replace("}", blankRun);
    cachedTextGenerator.Invalidate();
    cachedTextGenerator.Populate(text, generationSettings);
    foreach (StarMixtapeMenuRaplibEditBox raplib in this.raplibs)
      UnityEngine.Object.Destroy(raplib.gameObject);
    this.raplibs.Clear();
    while (this.raplibs.Count < data.words.Count)
    {
      GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(raplibTemplate);
      this.raplibs.Add(gameObject.GetComponent<StarMixtapeMenuRaplibEditBox>());
    }
    int vertOffset = 0;
    int raplibIndex = 0;
    while (text.Length > 0)
    {
      int blankStart = text.IndexOf(this.nbsp);
      int blankEnd = blankStart + blankRun.Length - 1;
      if (blankStart >= 0)
      {
        // The glyph quads have 4 verts each. vertOffset turns positions in the trimmed text back into
        // positions in the full generated text.
        Vector3 position1 = cachedTextGenerator.verts[vertOffset + blankStart * 4].position;
        Vector3 position2 = cachedTextGenerator.verts[vertOffset + blankEnd * 4].position;
        StarMixtapeMenuRaplibEditBox raplibEditBox = this.raplibs[raplibIndex];
        raplibEditBox.gameObject.SetActive(true);
        raplibEditBox.transform.SetParent(this.rapText.transform);
        raplibEditBox.transform.localScale = Vector3.one;
        raplibEditBox.SetLib(data.words[raplibIndex].selectedWord);
        RectTransform boxTransform = raplibEditBox.transform as RectTransform;
        // Scales the box so its width spans from the first to the last blank glyph in canvas
        // units, plus 0.025.
        float boxScale = (position2.x - position1.x) / (boxTransform.rect.width * this.rapText.canvas.scaleFactor) + 0.025f;
        boxTransform.anchoredPosition = (Vector2) ((Vector3) ((Vector2) position1) / this.rapText.canvas.scaleFactor);
        boxTransform.localScale = Vector3.one * boxScale;
        Button component = raplibEditBox.GetComponent<Button>();
        if (component != null)
        {
          // Copies the index so each button's closure keeps its own word instead of the loop's
          // final value.
          int localI = raplibIndex;
          component.onClick.AddListener(() => this.OnPressRaplibEditWord(localI));
        }
        string pieceText = text.Substring(0, blankEnd + 1);
        this.pieces.Add(new StarMixtapeMenuRapLine.TextPiece(pieceText, this, raplibIndex, raplibEditBox));
        text = text.Remove(0, blankEnd + 1);
        ++raplibIndex;
        vertOffset += (blankEnd + 1) * 4;
      }
      else
      {
        this.pieces.Add(new StarMixtapeMenuRapLine.TextPiece(text, this, raplibIndex));
        text = string.Empty;
      }
    }
    bool foundBlank = false;
    // Piece i holds the text up to and including blank i, so it fades in when word i is blank. The
    // trailing piece after the last blank fades only if a blank came before it. Example: words a,
    // empty, b plus trailing text queue pieces 1 and 3.
    for (int pieceIndex = 0; pieceIndex < this.pieces.Count; ++pieceIndex)
    {
      if (pieceIndex >= data.words.Count)
      {
        if (foundBlank)
        {
          this.fadeInQueue.Add(this.pieces[pieceIndex]);
          this.pieces[pieceIndex].Alpha = 0.0f;
          this.pieces[pieceIndex].UpdateColorTag(this.rapText.color);
        }
      }
      else if (data.words[pieceIndex].selectedWord == string.Empty)
      {
        foundBlank = true;
        this.fadeInQueue.Add(this.pieces[pieceIndex]);
        this.pieces[pieceIndex].Alpha = 0.0f;
        this.pieces[pieceIndex].UpdateColorTag(this.rapText.color);
      }
    }
    this.BuildRapString();
  }

  public void RefreshWordText(int wordIndex)
  {
    if (!this.raplibs.IsValidIndex(wordIndex))
      return;
    this.raplibs[wordIndex].SetLib(this.data.words[wordIndex].selectedWord);
  }

  public void RefreshAllWordText()
  {
    for (int index = 0; index < this.raplibs.Count; ++index)
      this.raplibs[index].SetLib(this.data.words[index].selectedWord);
  }

  public void OnPressRaplibEditWord(int wordIndex)
  {
    // Forces running fades to full alpha so they finish on their next step, then passes the press
    // up without a pause.
    foreach (StarMixtapeMenuRapLine.TextPiece fadingPiece in this.fadingPieces)
    {
      if (fadingPiece != null)
        fadingPiece.Alpha = 1f;
    }
    if (this.onPressRaplibEditWord == null)
      return;
    this.onPressRaplibEditWord(this.LineIndex, wordIndex, false);
  }

  private void BuildRapString()
  {
    string str = string.Empty;
    for (int index = 0; index < this.pieces.Count; ++index)
      str += this.pieces[index].Value;
    this.rapText.text = str;
  }

  private IEnumerator FadeInCoroutine(StarMixtapeMenuRapLine.TextPiece piece)
  {
    // Alpha grows by twice the frame time, so a fade from 0 takes about half a second.
    while ((double) piece.Alpha < 1.0)
    {
      piece.Alpha = Mathf.Clamp01(piece.Alpha + Time.deltaTime * 2f);
      piece.UpdateColorTag(this.rapText.color);
      this.BuildRapString();
      yield return null;
    }
    piece.ClearAlpha();
    this.BuildRapString();
    this.fadingPieces.Remove(piece);
    if (this.fadingPieces.Count == 0 && this.onAdvanceComplete != null)
    {
      // The callback is cleared before it runs, so a callback that starts another advance can
      // store a new one.
      Action<StarMixtapeMenuRapLine> onAdvanceComplete = this.onAdvanceComplete;
      this.onAdvanceComplete = null;
      onAdvanceComplete(this);
    }
  }

  private void Update()
  {
  }

  private void Awake()
  {
  }

  /// <summary>
  /// One slice of the line's text with its own alpha, plus the canvas group of the edit box that
  /// ends it, if any.
  /// </summary>
  private class TextPiece
  {
    private CanvasGroup raplibCanvasGroup;
    private StarMixtapeMenuRapLine line;
    private int wordIndex;
    private string rootString = string.Empty;

    public TextPiece(string str, StarMixtapeMenuRapLine line, int wordIndex, StarMixtapeMenuRaplibEditBox raplib = null)
    {
      this.line = line;
      this.wordIndex = wordIndex;
      if (raplib != null)
        this.raplibCanvasGroup = raplib.GetComponent<CanvasGroup>();
      this.rootString = str;
      this.Value = this.rootString;
      this.Alpha = 1f;
    }

    public string Value { get; private set; }

    public float Alpha { get; set; }

    /// <summary>
    /// Wraps the raw text in a color tag carrying the piece's alpha and mirrors that alpha on the
    /// box's canvas group. While the box is visible, each call also invokes the line's callback
    /// with the pause flag set.
    /// </summary>
    public void UpdateColorTag(Color c)
    {
      c.a = this.Alpha;
      this.Value = "<color=#" + c.ToHexStringRGBA() + ">" + this.rootString + "</color>";
      if (!(this.raplibCanvasGroup != null))
        return;
      this.raplibCanvasGroup.alpha = this.Alpha;
      this.raplibCanvasGroup.interactable = (double) this.Alpha > 0.0;
      if (!this.raplibCanvasGroup.interactable)
        return;
      this.line.onPressRaplibEditWord(this.line.LineIndex, this.wordIndex, true);
    }

    /// <summary>
    /// Drops the color tag so the plain text uses the Text's own color.
    /// </summary>
    public void ClearAlpha()
    {
      this.Value = this.rootString;
      if (this.raplibCanvasGroup != null)
      {
        this.raplibCanvasGroup.alpha = this.Alpha;
        this.raplibCanvasGroup.interactable = (double) this.Alpha > 0.0;
      }
    }
  }
}
