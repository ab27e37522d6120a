using System.Collections.Generic;
using UnityEngine;

namespace pellaNo
{
    /// <summary>
    /// Cell pooling for virtualized lists (StarScrollListUI): a pool hands out cells made from a
    /// prefab, each holding the prefab's StarScrollListUIEntry, and takes them back when hidden.
    /// </summary>
    public static class GluiCollections
    {
        /// <summary>
        /// One pooled entry. DataIndex is the record it shows (-1 for none); a hidden cell is free
        /// to be handed out again.
        /// </summary>
        public class Cell
        {
            public StarScrollListUIEntry entryBehaviour;
            public int DataIndex = -1;
            public bool wasPlacedThisUpdate;

            internal GameObject prefab;
            private bool visible;

            public bool Visible
            {
                get { return visible; }
                set
                {
                    visible = value;
                    if (entryBehaviour != null)
                    {
                        entryBehaviour.gameObject.SetActive(value);
                    }
                }
            }

            /// <summary>
            /// The entry's rect size, which the list takes as the size of every cell.
            /// </summary>
            public Vector2 Size
            {
                get
                {
                    if (entryBehaviour == null)
                    {
                        return Vector2.zero;
                    }
                    RectTransform rt = entryBehaviour.GetComponent<RectTransform>();
                    return rt != null ? rt.rect.size : Vector2.zero;
                }
            }
        }

        public class CellPool
        {
            private List<Cell> cells = new List<Cell>();

            public static CellPool Create()
            {
                return new CellPool();
            }

            /// <summary>
            /// Any cell made from prefab, used or not; one is made if there is none yet.
            /// </summary>
            public Cell GetAny(GameObject prefab)
            {
                foreach (Cell cell in cells)
                {
                    if (cell.prefab == prefab)
                    {
                        return cell;
                    }
                }
                return CreateCell(prefab);
            }

            /// <summary>
            /// A hidden cell made from prefab, or a new one when all are in use.
            /// </summary>
            public Cell GetAvailable(GameObject prefab)
            {
                foreach (Cell cell in cells)
                {
                    if (cell.prefab == prefab && !cell.Visible)
                    {
                        cell.DataIndex = -1;
                        cell.wasPlacedThisUpdate = false;
                        return cell;
                    }
                }
                return CreateCell(prefab);
            }

            /// <summary>
            /// Starts a redraw: no cell has been placed in it yet.
            /// </summary>
            public void OnBeginRedraw()
            {
                foreach (Cell cell in cells)
                {
                    cell.wasPlacedThisUpdate = false;
                }
            }

            public void DeactivateAll()
            {
                foreach (Cell cell in cells)
                {
                    cell.DataIndex = -1;
                    cell.wasPlacedThisUpdate = false;
                    cell.Visible = false;
                }
            }

            public void Destroy()
            {
                foreach (Cell cell in cells)
                {
                    if (cell.entryBehaviour != null)
                    {
                        Object.Destroy(cell.entryBehaviour.gameObject);
                    }
                }
                cells.Clear();
            }

            private Cell CreateCell(GameObject prefab)
            {
                GameObject instance = Object.Instantiate(prefab);
                Cell cell = new Cell();
                cell.prefab = prefab;
                cell.entryBehaviour = instance.GetComponent<StarScrollListUIEntry>();
                cell.Visible = false;
                cells.Add(cell);
                return cell;
            }
        }
    }
}
