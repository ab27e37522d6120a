/*
 * Drives a collapsible UI list: a header slides along Y, tweened by a FloatTweener, to reveal or
 * hide a panel of elements made from a prefab. After Awake, exactly one of the four state flags is
 * true at a time. Expand works only from collapsed and Collapse only from expanded, each firing a
 * start event; when the tweener finishes, OnFinished settles the state and fires Expanded or
 * Collapsed. The Force variants jump straight to the end position and finish at once. Create,
 * Delete and DeleteAll manage the element instances under elementsPanel.
 */
namespace ZenroVel.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenroVel.Animation.Tweeners;
    using UnityEngine;
    using UnityEngine.UI;

    public class ExpandableList : MonoBehaviour
    {
        public event Action Expanding;

        public event Action Expanded;

        public event Action Collapsing;

        public event Action Collapsed;

        public event Action<RectTransform> ElementCreated;

        public event Action<RectTransform> ElementToBeDestroyed;

        private void Awake()
        {
            // A hidden header is made transparent through its CanvasGroup, which it must have. Its
            // height becomes the prefab's LayoutElement minHeight times NumOfElementsVisible, for
            // example 80 × 2 = 160.
            if (this.HideHeader && this.header != null)
            {
                this.header.GetComponent<CanvasGroup>().alpha = 0f;
                this.header.sizeDelta = new Vector2(this.header.sizeDelta.y, this.elementsPrefab.GetComponent<LayoutElement>().minHeight * (float)this.NumOfElementsVisible);
            }

            this.tweener.Finished += this.OnFinished;
            this.IsExpanded = false;
            this.IsExpanding = false;
            this.IsCollapsed = true;
            this.IsCollapsing = false;
        }

        /// <summary>
        /// Runs when the tweener finishes, and acts only while a transition is under way.
        /// </summary>
        private void OnFinished()
        {
            if (this.IsExpanding)
            {
                this.IsExpanded = true;
                this.IsExpanding = false;
                this.IsCollapsed = false;
                this.IsCollapsing = false;
                Safe.FireAction(this.Expanded);
            }
            else if (this.IsCollapsing)
            {
                this.IsExpanded = false;
                this.IsExpanding = false;
                this.IsCollapsed = true;
                this.IsCollapsing = false;
                Safe.FireAction(this.Collapsed);
            }
        }

        public bool IsExpanding { get; private set; }

        public bool IsExpanded { get; private set; }

        public bool IsCollapsing { get; private set; }

        public bool IsCollapsed { get; private set; }

        public bool DisableInput { get; set; }

        [ContextMenu("Create")]
        public RectTransform Create()
        {
            RectTransform rectTransform = UnityEngine.Object.Instantiate<RectTransform>(this.elementsPrefab);
            rectTransform.SetParent(this.elementsPanel);
            // SetParent keeps the world transform by default, so local scale and rotation are
            // reset after parenting.
            rectTransform.localScale = Vector3.one;
            rectTransform.transform.localRotation = Quaternion.identity;
            this.elements.Add(rectTransform);
            // ElementCreated fires only once the element is in the list.
            Safe.FireAction<RectTransform>(this.ElementCreated, rectTransform);
            return rectTransform;
        }

        [ContextMenu("Delete")]
        public void Delete()
        {
            // Deletes the most recently created element. ElementToBeDestroyed fires before
            // Destroy, so listeners still see a live object; an empty list does nothing.
            RectTransform rectTransform = this.elements.LastOrDefault<RectTransform>();
            if (rectTransform != null)
            {
                this.elements.Remove(rectTransform);
                Safe.FireAction<RectTransform>(this.ElementToBeDestroyed, rectTransform);
                UnityEngine.Object.Destroy(rectTransform.gameObject);
            }
        }

        /// <summary>
        /// Destroys every element without raising ElementToBeDestroyed.
        /// </summary>
        public void DeleteAll()
        {
            foreach (RectTransform rectTransform in this.elements)
            {
                UnityEngine.Object.Destroy(rectTransform.gameObject);
            }

            this.elements.Clear();
        }

        [ContextMenu("Collapse")]
        public void Collapse()
        {
            // Ignored unless fully expanded, so a tap mid-animation cannot start a second tween.
            if (!this.IsExpanded || this.IsCollapsed || this.IsExpanding || this.IsCollapsing)
            {
                return;
            }

            this.IsExpanding = false;
            this.IsExpanded = false;
            this.IsCollapsed = false;
            this.IsCollapsing = true;
            Safe.FireAction(this.Collapsing);
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnQuestSelectClose, null);
            Action<float> update = delegate (float val)
            {
                this.header.anchoredPosition = new Vector2(this.header.anchoredPosition.x, val);
                this.headerMask.anchoredPosition = this.header.anchoredPosition;
            };
            // Tweens the header's y from its current value to 0, keeping the mask aligned with it
            // at each step.
            this.tweener.Tween(this, this.header.anchoredPosition.y, 0f, update);
        }

        [ContextMenu("Force Collapse")]
        public void ForceCollapse()
        {
            // Jumps to collapsed from any state. It stops this component's coroutines, puts the
            // header at y 0 and fires Collapsing; OnFinished then settles the state and fires
            // Collapsed.
            base.StopAllCoroutines();
            this.IsExpanding = false;
            this.IsExpanded = false;
            this.IsCollapsed = false;
            this.IsCollapsing = true;
            this.header.anchoredPosition = new Vector2(this.header.anchoredPosition.x, 0f);
            this.headerMask.anchoredPosition = this.header.anchoredPosition;
            Safe.FireAction(this.Collapsing);
            this.OnFinished();
        }

        [ContextMenu("Expand")]
        public void Expand()
        {

            if (this.IsExpanded || !this.IsCollapsed || this.IsExpanding || this.IsCollapsing)
            {
                return;
            }

            this.IsExpanding = true;
            this.IsExpanded = false;
            this.IsCollapsed = false;
            this.IsCollapsing = false;
            Safe.FireAction(this.Expanding);
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnQuestSelectOpen, null);
            Action<float> action = delegate (float val)
            {
                this.header.anchoredPosition = new Vector2(this.header.anchoredPosition.x, val);
                this.headerMask.anchoredPosition = this.header.anchoredPosition;
            };
            // The open position is the panel's rect.yMax, upward if expandToTop and downward
            // otherwise: yMax 200 gives 200 or -200.
            float num = this.expandToTop ? this.elementsPanel.rect.yMax : (-this.elementsPanel.rect.yMax);
            this.tweener.Tween(this, this.header.anchoredPosition.y, num, action);
        }

        [ContextMenu("Force Expand")]
        public void ForceExpand()
        {
            // Works like ForceCollapse but jumps to the open position, firing Expanding and then
            // Expanded.
            base.StopAllCoroutines();
            this.IsExpanding = true;
            this.IsExpanded = false;
            this.IsCollapsed = false;
            this.IsCollapsing = false;
            Safe.FireAction(this.Expanding);
            float num = this.expandToTop ? this.elementsPanel.rect.yMax : (-this.elementsPanel.rect.yMax);
            this.header.anchoredPosition = new Vector2(this.header.anchoredPosition.x, num);
            this.headerMask.anchoredPosition = this.header.anchoredPosition;
            this.OnFinished();
        }

        public void OnTap()
        {
            if (this.DisableInput)
            {
                return;
            }

            // Taps during a transition match neither branch and are ignored.
            if (this.IsCollapsed)
            {
                this.Expand();
            }
            else if (this.IsExpanded)
            {
                this.Collapse();
            }
        }

        [SerializeField]
        private RectTransform header;

        [SerializeField]
        private RectTransform headerMask;

        [SerializeField]
        private RectTransform elementsPrefab;

        [SerializeField]
        private RectTransform elementsPanel;

        /// <summary>
        /// Used only by Awake, when HideHeader is set, to size the header.
        /// </summary>
        public int NumOfElementsVisible = 2;

        [SerializeField]
        private FloatTweener tweener;

        [SerializeField]
        private bool HideHeader;

        /// <summary>
        /// Kept in creation order, so Delete removes the newest element.
        /// </summary>
        private readonly List<RectTransform> elements = new List<RectTransform>();

        /// <summary>
        /// Chooses whether expanding moves the header to positive y (up) or negative y (down).
        /// </summary>
        [SerializeField]
        private bool expandToTop = true;
    }
}
