/*
 * Shows a long list of records by creating cells only for entries that overlap the viewport.
 * SetData sizes the content from the record count, numRows, cell size and spacing. OnValueChanged
 * turns the scroll offset into a range of data indices, hides active cells outside that range and
 * places or reuses cells inside it. Cells come from a GluiCollections.CellPool, which Initialize
 * creates. Awake and SetData both call Initialize, so the pool exists before any layout. Selection
 * goes through ISelectableData, and only one record is selected at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using UnityEngine;
using UnityEngine.UI;

public class StarScrollListUI : MonoBehaviour
{
    public ScrollRect scrollRect;
    public StarScrollListUIEntry prefab;
    /// <summary>
    /// Normalized (0, 1) is the left and top of a Unity ScrollRect; SetData applies it only when
    /// resetNormalizedPosition is true.
    /// </summary>
    public Vector2 preferredNormalizedPos = new Vector2(0, 1);
    /// <summary>
    /// Count of entries placed side by side across the scroll axis, not along it; numColumns is the
    /// number of such lines, derived in SetData.
    /// </summary>
    public int numRows = 1;
    private int numColumns = 1;
    public Vector2 spacing;
    /// <summary>
    /// Set once in Initialize: Horizontal whenever the ScrollRect allows horizontal scrolling, even
    /// if vertical is also allowed.
    /// </summary>
    private Direction direction;

    private RectTransform scrollRectTransform;

    /// <summary>
    /// Null forces the next OnValueChanged to redraw even when the position is unchanged.
    /// </summary>
    private Vector2? mLastShownPosition;

    private GluiCollections.CellPool mCellPool;
    private object[] dataRecords;
    private List<GluiCollections.Cell> mActiveCells = new List<GluiCollections.Cell>();
    private bool initialized;
    /// <summary>
    /// The one record currently flagged Selected; SelectData swaps it.
    /// </summary>
    private ISelectableData selectedData;
    private Canvas cachedParentCanvas;

    public enum Direction { Vertical, Horizontal }

    public interface ISelectableData
    {
        bool Selected { get; set; }
    }

    private Canvas ParentCanvas
    {
        get
        {
            // A null cache is queried again on each access, so a list with no parent Canvas
            // searches every time.
            if (cachedParentCanvas != null)
            {
                return cachedParentCanvas;
            }

            cachedParentCanvas = GetComponentInParent<Canvas>();

            return cachedParentCanvas;
        }
    }

    private void Awake()
    {
        Initialize();
    }

    private float ContentHeight
    {
        get { return scrollRect.content.sizeDelta.y; }
    }

    private float ScrollRectHeight
    {
        get
        {
            if (!initialized)
            {
                // Returns -1 as a marker before Initialize, because scrollRectTransform is not
                // assigned yet.
                return -1.0f;
            }
            return scrollRectTransform.rect.height;
        }
    }

    private float CellHeight
    {
        get
        {
            if(!initialized)
            {
                return -1.0f;
            }
            // A pooled cell of the prefab serves as the size sample; spacing is not included.
            return mCellPool.GetAny(prefab.gameObject).Size.y;
        }
    }

	public float CalculateCurrentCellEntryPositionAtTopScrollList()
	{
        if(dataRecords == null || dataRecords.Length == 0)
        {
            return 0;
        }
		float normalizedVerticalScrollPosition = scrollRect.verticalNormalizedPosition;
		float scrollableAreaHeight = ContentHeight - ScrollRectHeight;
		// Normalized y 1 is the top, so (1 - pos) times the scrollable height gives pixels
		// scrolled down. With content 1000, view 400 and pos 0.5, that is 600 * 0.5 = 300. With
		// cells 50 high, the result is entry 6.0.
		float currentScrollHeightAmount = -1.0f * scrollableAreaHeight * (normalizedVerticalScrollPosition - 1.0f);
		float cellEntryPosition = currentScrollHeightAmount / CellHeight;
		return cellEntryPosition;
	}
	private float CalculateNormalizedPositionFromCellEntryPositionAtTopScrollList(float cellEntryPosition)
	{
		float scrollPositionCellHeight = CellHeight * cellEntryPosition;
		float scrollableAreaHeight = ContentHeight - ScrollRectHeight;
		// This inverts the method above: entry 6 with cell height 50 and scrollable height 600
		// gives 1 - 300/600 = 0.5.
		float percentagedScrollPosition = 1.0f - (scrollPositionCellHeight / scrollableAreaHeight);
		return percentagedScrollPosition;
	}

    private void Initialize()
    {
        // Idempotent, so both Awake and SetData can call it; the listener is added only once.
        if(initialized)
        {
            return;
        }

        mCellPool = GluiCollections.CellPool.Create();
        scrollRectTransform = scrollRect.GetComponent<RectTransform>();
        scrollRect.onValueChanged.AddListener(OnValueChanged);
        direction = scrollRect.horizontal ? Direction.Horizontal : Direction.Vertical;
        initialized = true;
    }

    private void OnDestroy()
    {
        if (mCellPool != null)
        {
            // After this, mActiveCells is null, which is why DeactivateAllCells and
            // SetDataSelected check it.
            mCellPool.Destroy();
            mCellPool = null;
        }

        if (mActiveCells != null)
        {
            mActiveCells.Clear();
            mActiveCells = null;
        }
    }

    public void DeactivateAllCells()
    {
        if (mCellPool != null)
        {
            mCellPool.DeactivateAll();
        }

        if (mActiveCells != null)
        {
            mActiveCells.Clear();
        }
    }

    public void SnapToEntry(float index)
    {
        if (scrollRect == null || scrollRect.content == null)
        {
            return;
        }

        // index is a float and must lie in [0, Length).
        if(dataRecords == null || dataRecords.Length == 0 || index < 0 || index >= dataRecords.Length)
        {
            return;
        }

        if(direction == Direction.Vertical)
		{
			// numRows entries share a line, so the entry's line goes to the top; a fraction of a
			// line (ChatWrapper passes its kept scroll position) stays.
			scrollRect.verticalNormalizedPosition = CalculateNormalizedPositionFromCellEntryPositionAtTopScrollList((int)index / numRows + index % 1);
		}
		else
		{
		}
    }

    public void SetData(object[] datas, bool resetNormalizedPosition = true)
    {
        Initialize();

        // With 10 records and numRows 3, numColumns = ceil(10 / 3) = 4 lines.
        numColumns = Mathf.CeilToInt((float) datas.Length / numRows);
        DeactivateAllCells();

        if(prefab == null)
        {
            return;
        }

        var entry = mCellPool.GetAny(prefab.gameObject);
        var cellSize = entry.Size;

        var totalSize = Vector2.zero;
        if (direction == Direction.Vertical)
        {
            totalSize += new Vector2(numRows * cellSize.x, numColumns * cellSize.y);
            // For a vertical list with cells 100x50, spacing (10, 5), numRows 3 and 4 lines, the
            // content is 3*100 + 2*10 = 320 wide and 4*50 + 3*5 = 215 high.
            totalSize += new Vector2((numRows - 1) * spacing.x, (numColumns - 1) * spacing.y);
        }
        else
        {
            totalSize += new Vector2(numColumns * cellSize.x, numRows * cellSize.y);
            totalSize += new Vector2((numColumns - 1) * spacing.x, (numRows - 1) * spacing.y);
        }

        scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, totalSize.x);
        scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, totalSize.y);

        dataRecords = datas;

		if(resetNormalizedPosition)
		{
        	scrollRect.normalizedPosition = preferredNormalizedPos;
		}

        // Clearing the memo makes the call below redraw. Its zero argument is only stored for the
        // next comparison; layout reads the transforms instead.
        mLastShownPosition = null;

        OnValueChanged(Vector2.zero);
    }

    public void Refresh()
    {
        // Cells already showing a wanted index are reused by FindActiveCell without DrawCell, so
        // their entries keep the data they were last given.
        mLastShownPosition = null;

        OnValueChanged(Vector2.zero);
    }

    private Rect WorldSpaceRect(RectTransform rectTransform)
    {
        var conners = new Vector3[4];
        rectTransform.GetWorldCorners(conners);
        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so corners 0, 2
        // and 1 give the origin, width and height.
        return new Rect(conners[0].x, conners[0].y, conners[2].x - conners[0].x, conners[1].y - conners[0].y);
    }

    private void OnValueChanged(Vector2 newPos)
    {
        if (dataRecords == null)
        {
            return;
        }

        // Returns early only when the position is unchanged and cells are showing, so an empty
        // view always recomputes.
        if(mLastShownPosition.HasValue && (mLastShownPosition.Value == newPos) && (mActiveCells.Count != 0))
        {
            //only update when scroll list has changed.
            return;
        }
        mLastShownPosition = newPos;

        var startIndex = 0;
        var itemsToShow = 0;

        var viewRect = scrollRectTransform.rect;
        var contentRect = scrollRect.content.rect;
        // Shifts the content rect by the content's local position so its edges can be compared
        // with the view rect's edges.
        contentRect.center += (Vector2)scrollRect.content.localPosition;
        var cellSize = mCellPool.GetAny(prefab.gameObject).Size;

        if (direction == Direction.Vertical)
        {
            var cellHeight = cellSize.y;
            var offsetFromTop = contentRect.yMax - viewRect.yMax;
            var offsetFromBottom = contentRect.yMax - viewRect.yMin;

            var effectiveOffsetFromTop = Mathf.Max(0, offsetFromTop);
            var effectiveOffsetFromBottom = Mathf.Max(0, offsetFromBottom);

            // Offsets are divided by cell height plus spacing. With 55 per line, a 120 offset from
            // the top gives startRow 2. A 520 offset to the view bottom gives endRow 9, so 8 lines
            // are shown. With numRows 3 that is indices 6 through 29.
            var startRow = (int) Mathf.Max(0, effectiveOffsetFromTop / (cellHeight + spacing.y));
            var endRow = (int) Mathf.Max(0, effectiveOffsetFromBottom / (cellHeight + spacing.y));

            var rowsInView = endRow - startRow + 1;
            itemsToShow = rowsInView * numRows;
            startIndex = startRow * numRows;
        }
        else
        {
            var cellWidth = cellSize.x;
            // Works like the vertical branch, but measured from the content's left edge to the
            // view's left and right edges.
            var offsetFromLeft = viewRect.xMin - contentRect.xMin;
            var offsetFromRight = viewRect.xMax - contentRect.xMin;

            var effectiveOffsetFromLeft = Mathf.Max(0, offsetFromLeft);
            var effectiveOffsetFromRight = Mathf.Max(0, offsetFromRight);

            var startColumn = (int) Mathf.Max(0, effectiveOffsetFromLeft / (cellWidth + spacing.x));
            var endColumn = (int) Mathf.Max(0, effectiveOffsetFromRight / (cellWidth + spacing.x));

            var columnsInView = endColumn - startColumn + 1;
            itemsToShow = columnsInView * numRows;
            startIndex = startColumn * numRows;
        }
        var endIndex = startIndex + itemsToShow;

        // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
        for (var i = mActiveCells.Count - 1; i >= 0; i--)
        {
            var cell = mActiveCells[i];
            if (cell.DataIndex < startIndex || cell.DataIndex >= endIndex)
            {
                cell.Visible = false;
                mActiveCells.RemoveAt(i);
            }
            else
            {
                cell.Visible = true;
            }
        }

        mCellPool.OnBeginRedraw();
        for (var i = startIndex; i < endIndex; i++)
        {
            if (i >= dataRecords.Length)
                break;

            // A failed cell has its record removed from dataRecords, so the same index is tried
            // again and now holds the next record.
            if (!ActivateCell(i))
            {
                i--;
            }
        }
    }

    private void DrawCell(GluiCollections.Cell c, int dataIndex)
    {
        if(c.entryBehaviour != null)
        {
            c.entryBehaviour.SetData(dataRecords[dataIndex]);
        }
    }

    private bool ActivateCell(int dataIndex)
    {
        var c = FindActiveCell(dataIndex);
        if (c == null)
        {
            // A fresh cell is started, parented to the content and drawn. A cell found by
            // FindActiveCell skips all of this and is only repositioned.
            c = mCellPool.GetAvailable(prefab.gameObject);
            c.entryBehaviour.Start();
            c.entryBehaviour.rectTransform.SetParent(scrollRect.content);
            c.entryBehaviour.rectTransform.anchoredPosition = Vector2.zero;
            mActiveCells.Add(c);
            c.DataIndex = dataIndex;
            c.Visible = true;
            try
            {
                DrawCell(c, dataIndex);
            }
            catch (Exception e)
            {
                // The faulty record is dropped from dataRecords, and the cell is detached from any
                // index so it will not be matched later.
                c.DataIndex = -1;
                c.Visible = false;
                c.wasPlacedThisUpdate = false;

                var newRecords = dataRecords.ToList();
                newRecords.RemoveAt(dataIndex);
                dataRecords = newRecords.ToArray();

                Debug.LogException(e);

                return false;
            }
        }

        var columnIndex = dataIndex % numRows;
        var rowIndex = dataIndex / numRows;
        var position = Vector2.zero;
        var size = c.Size;
        if (direction == Direction.Vertical)
        {
            // Positions are cell centres, growing right and downward from the content's top-left.
            // Index 7 with numRows 3, cell 100x50 and spacing (10, 5) is column 1, row 2, which
            // gives (150 + 10, -(125 + 10)) = (160, -135).
            position += new Vector2((columnIndex + 0.5f) * size.x, -1.0f * (rowIndex + 0.5f) * size.y);
            position += new Vector2(columnIndex * spacing.x, -1 * rowIndex * spacing.y);
        }
        else
        {
            position += new Vector2((rowIndex + 0.5f) * size.x, -1.0f * (columnIndex + 0.5f) * size.y);
            position += new Vector2(rowIndex * spacing.x, -1 * columnIndex * spacing.y);
        }
        c.entryBehaviour.rectTransform.anchoredPosition3D = position;
        // SetParent keeps the world pose by default, which can change local rotation and scale;
        // these lines set them back.
        c.entryBehaviour.rectTransform.localRotation = Quaternion.identity;
        c.entryBehaviour.rectTransform.localScale = Vector2.one;

        return true;
    }

    private GluiCollections.Cell FindActiveCell(int dataIndex)
    {
        foreach (var cell in mActiveCells)
        {
            // wasPlacedThisUpdate lets each cell be claimed only once per redraw, even if two
            // active cells share an index.
            if (cell.DataIndex == dataIndex && !cell.wasPlacedThisUpdate)
            {
                cell.wasPlacedThisUpdate = true;
                return cell;
            }
        }
        return null;
    }

    public int GetDataIndex(object dataObj)
    {
        if (dataRecords == null)
        {
            return -1;
        }

        for (int i = 0, count = dataRecords.Length; i < count; ++i)
        {
            // Matches by reference, so an equal but separate object is not found.
            if (dataRecords[i] == dataObj)
            {
                return i;
            }
        }
        return -1;
    }

    public object GetDataAt(int index)
    {
        // Returns null when there is no data or the index is at or past the end.
        if (dataRecords == null || index >= dataRecords.Length)
        {
            return null;
        }
        return dataRecords[index];
    }

    public int GetNumDataRecords()
    {
        if (dataRecords == null)
        {
            return 0;
        }
        return dataRecords.Length;
    }

    private void SetDataSelected(ISelectableData data, bool selected)
    {
        if (data == null)
        {
            return;
        }

        // The flag is always set on the record, but only a cell currently showing that record gets
        // OnSelected.
        data.Selected = selected;

        if (mActiveCells != null)
        {
            int dataIndex = GetDataIndex(data);
            if (dataIndex != -1)
            {
                foreach (GluiCollections.Cell cell in mActiveCells)
                {
                    if (cell.DataIndex == dataIndex)
                    {
                        if (cell.entryBehaviour != null)
                        {
                            cell.entryBehaviour.OnSelected(selected);
                        }
                        break;
                    }
                }
            }
        }
    }

    public void SelectData(ISelectableData dataToSelect)
    {
        if (selectedData == dataToSelect)
        {
            return;
        }

        // Passing null deselects the previous record, because SetDataSelected ignores null.
        SetDataSelected(selectedData, false);
        selectedData = dataToSelect;
        SetDataSelected(selectedData, true);
    }
}
