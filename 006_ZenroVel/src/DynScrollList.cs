/*
 * Lays out a list of GameObjects vertically in a ScrollRect's content and keeps each one active
 * only while it overlaps the viewport. AddEntries replaces the tracked list and defers the work to
 * the next Update. That Update parents and stacks the entries, sizes the content, scrolls to the
 * top and runs the first visibility pass. Later scrolling reruns that pass through the
 * ScrollRect's value-changed event, which Init subscribes. ScrollToNextPageHelper is driven
 * separately: it watches for a held pull past either end and then reports a page change.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DynScrollList : MonoBehaviour 
{
  public ScrollRect scrollRect;
  public RectTransform content;
  
  public int spacing;  // if also using a layout group, are these spacings going to overlap?
  public int extraSpaceOnTheEnd = 0;

  private bool initialized = false;

  private List<GameObject> entries = null;

  /// <summary>
  /// The number of Update passes still owed a layout; AddEntries sets it to 1.
  /// </summary>
  private int entriesJustAddedCount = 0;

  /// <summary>
  /// Wraps the four-corner arrays that RectTransform fills: lower-left, upper-left, upper-right and
  /// lower-right, in that order. Each Set call allocates a new array.
  /// </summary>
  public struct RectCorners
  {
    public Vector3[] corners;

    public void SetToWorldCorners(RectTransform rt)
    {
      this.corners = new Vector3[4];
      rt.GetWorldCorners(corners);
    }

    public void SetToLocalCorners(RectTransform rt)
    {
      this.corners = new Vector3[4];
      rt.GetLocalCorners(corners);
    }

    public float Width
    {
      get
      {
        return corners[2].x - corners[1].x;
      }
    }
    public float Height
    {
      get
      {
        return corners[1].y - corners[0].y;
      }
    }

    public Vector3 LL
    {
      get
      {
        return corners[0];
      }
    }

    public Vector3 UL
    {
      get
      {
        return corners[1];
      }
    }

    public Vector3 UR
    {
      get
      {
        return corners[2];
      }
    }

    public Vector3 LR
    {
      get
      {
        return corners[3];
      }
    }
  }

  

  /// <summary>
  /// This class is not a MonoBehaviour, so its owner must call Update every frame and must set
  /// morePagesAvailable again whenever another page exists.
  /// </summary>
  public class ScrollToNextPageHelper
  {
    public DynScrollList scrollList = null;

    public int pageNumber = 0;
    public bool morePagesAvailable = false;

    public Action<int> OnGoToNextPageCB = null;

    public float kExtraPullAmountToChangePage = 0.15f;  // up to this percent of the height of the scroll container
    public float kExtraPullAmountHoldTime = 0.5f;    // hold at the end of the pull region for at least this long before changing pages

    private float nextPageScrollHeldTimer = 0.0f;

    public void ResetToFirstPage()
    {
      pageNumber = 0;
      morePagesAvailable = false;
      nextPageScrollHeldTimer = 0.0f;
    }

    /// <summary>
    /// It expects the ScrollRect on the same object as the DynScrollList.
    /// </summary>
    public void Update()
    {
      if (scrollList == null)
      {
        return;
      }

      float verticalNormalizedPos = scrollList.scrollRect.verticalNormalizedPosition;

      RectTransform scrollRectT = scrollList.gameObject.GetComponent<RectTransform>();
      float scrollRectHeight = scrollRectT.rect.height;

      ScrollRect sr = scrollList.gameObject.GetComponent<ScrollRect>();

      RectTransform contentT = sr.content.GetComponent<RectTransform>();
      float contentHeight = contentT.rect.height;

      // The pull threshold scales with how much of the content is visible, capped at 1. For
      // example, a viewport of 400 over content of 1000 gives 0.4, and 0.15 × 0.4 = 0.06. The
      // position must then pass below −0.06 or above 1.06 to count as a pull.
      float percentVisible = scrollRectHeight / contentHeight;
      if (percentVisible > 1.0f)
        percentVisible = 1.0f;

      float normalizedOverscrollAmount = kExtraPullAmountToChangePage * percentVisible;


      if (verticalNormalizedPos > (0.0f - normalizedOverscrollAmount) && verticalNormalizedPos < (1.0f + normalizedOverscrollAmount))
      {
        nextPageScrollHeldTimer = 0.0f;
        return;
      }

      // Past the early return, any positive position is above 1 plus the threshold, so the check
      // against 0 is enough to tell top from bottom.
      bool wantExtraScrollBottom = (verticalNormalizedPos < 0.0f);
      bool wantExtraScrollTop = (verticalNormalizedPos > 0.0f);

      if (wantExtraScrollBottom)
      {
        // A pull is ignored if there is no page in that direction. The timer is neither advanced
        // nor reset in that case.
        if (!morePagesAvailable)
        {
          return;
        }
      }

      if (wantExtraScrollTop)
      {
        if (pageNumber <= 0)
        {
          return;
        }
      }

      this.nextPageScrollHeldTimer += Time.deltaTime;

      if (nextPageScrollHeldTimer < kExtraPullAmountHoldTime)
      {
        return;
      }

      // After 0.5 s of held pull, the page moves by one. morePagesAvailable is cleared so another
      // forward move waits for the owner to set it again.
      nextPageScrollHeldTimer = 0.0f;

      pageNumber += (wantExtraScrollBottom ? 1 : -1);
      morePagesAvailable = false;

      if (OnGoToNextPageCB != null)
      {
        OnGoToNextPageCB(pageNumber);
      }
    }
  }

  /// <summary>
  /// Safe to call repeatedly, since only the first call subscribes. If no ScrollRect is assigned it
  /// looks for one on this object, and content defaults to that ScrollRect's content.
  /// </summary>
  public void Init()
  {
    if (initialized)
    {
      return;
    }

    initialized = true;

    if (scrollRect == null)
    {
      scrollRect = this.gameObject.GetComponent<ScrollRect>();
    }
    
    if (scrollRect != null)
    {
      scrollRect.onValueChanged.AddListener(this.OnValueChanged);

      if (content == null)
      {
        content = scrollRect.content;
      }
    }

  }

  public void AddEntries(List<GameObject> gobs)
  {
    if (!initialized)
    {
      Init();
    }

    if (content == null)
    {
      return;
    }

    // The given list replaces the tracked one rather than being appended to it, and null becomes
    // an empty list.
    entries = gobs;
    if (entries == null)
      entries = new List<GameObject>();

    this.entriesJustAddedCount = 1;  // will add them in next Update, and possibly adjust after that also
  }

  public void DestroyEntries()
  {
    if (content == null)
    {
      return;
    }

    // Destroy runs at the end of the frame, so childCount stays stable during this loop.
    // AddEntries(null) then stops tracking the old objects.
    for (int c = 0; c < content.childCount; c++)
    {
      Destroy(content.GetChild(c).gameObject);
    }

    AddEntries(null);
  }

  public void SnapToEntry(int i)
  {
  }

  private void OnValueChanged(Vector2 newPos)
  {
    if (entries == null || scrollRect == null)
    {
      return;
    }

    // An entry is active only while its vertical extent in world space overlaps the viewport's.
    // Horizontal position is not checked.
    RectCorners scrollRectBounds = new RectCorners();
    scrollRectBounds.SetToWorldCorners(scrollRect.GetComponent<RectTransform>());

    RectCorners entryBounds = new RectCorners();

    foreach (GameObject entry in entries)
    {
      if (entry == null)
      {
        continue;
      }

      var entryT = entry.GetComponent<RectTransform>();
      entryBounds.SetToWorldCorners(entryT);

      bool vertInNeedOfRender = ( (entryBounds.LR.y < scrollRectBounds.UR.y) && (entryBounds.UR.y > scrollRectBounds.LR.y));

      // NOTE: I am doing this differently because it appears that there is an issue with objects that are on
      // and off immediately after being spawned. Like if it then toggles off while being spawned, then it never appears again
      // on activate or deactivate..so, let's just set it active every time, like this is Unreal or something
      entry.SetActive(vertInNeedOfRender);
    }
  }

  private void Update()
  {
    if (entriesJustAddedCount > 0)
    {
      entriesJustAddedCount--;
      DoAddEntries();
      if (scrollRect != null)
      {
        // A value of 1 puts the list at its top.
        scrollRect.verticalNormalizedPosition = 1.0f;
      }
      OnValueChanged(Vector2.zero);
    }
  }
  
  private void DoAddEntries()
  {
    List<GameObject> gobs = this.entries;

    float yTotal = 0.0f;
    for (int c = 0; c < gobs.Count; c++)
    {
      if (gobs[c] == null)
      {
        continue;
      }

      RectTransform childT = gobs[c].GetComponent<RectTransform>();
      childT.SetParent(content);
      childT.localPosition = Vector3.zero;
      childT.localScale = Vector3.one;


      // Spacing is added between entries but not after the last one, and extraSpaceOnTheEnd is
      // added once at the end.
      yTotal += childT.rect.height; //assumes pivot point is center of element being added to list
      if (c < (gobs.Count - 1))
      {
        yTotal += spacing;
      }
    }

    yTotal += extraSpaceOnTheEnd;

    if (scrollRect != null)
    {
      float minHeight = scrollRect.GetComponent<RectTransform>().rect.height;
      // The content is kept at least 10% taller than the viewport.
      minHeight *= 1.1f;

      if (yTotal < minHeight)
      {
        yTotal = minHeight;
      }

      scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, yTotal);
    }


      // Entries are stacked downward from half the total height above the content's local origin.
      // For example, two entries 100 high with spacing 10 give a total of 210; in a viewport of
      // 300 the total becomes 330. The first centre then sits at 165 − 50 = 115 and the second at
      // 165 − 100 − 10 − 50 = 5.
      Vector3 curPos = new Vector3(0.0f, yTotal / 2.0f, 0.0f);
      for (int c = 0; c < gobs.Count; c++)
      {
        if (gobs[c] == null)
        {
          continue;
        }

        RectTransform childT = gobs[c].GetComponent<RectTransform>();

        Vector3 pos = curPos;
        pos.y -= childT.rect.height / 2.0f;
        childT.localPosition = pos;

        curPos.y -= childT.rect.height;
        if (c < (gobs.Count - 1))
        {
          curPos.y -= spacing;
        }
      }

  }
}
