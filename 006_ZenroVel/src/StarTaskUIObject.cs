/*
 * Drives one task bubble that is either a small icon or an expanded bar showing the task title,
 * progress and costs. SetTaskReference stores the task and runs Initialize, which measures the
 * title and works out the expanded widths. Init records the collapsed widths from the current
 * layout and picks the pointer animation and colours from the parent StarTaskObject. OnClick opens
 * a contracted bubble and spends progress on an expanded one, and OnTouchOff closes it. The tween
 * callbacks Expanded, Contracted and Progressed set the settled state, so clicks that arrive while
 * a tween runs are ignored. SetCost and TurnOnCosts keep the energy and cash labels in step with
 * the stored totals.
 */
using UnityEngine;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.UI;

[System.Serializable]
public class StarTaskUIObject : TaskUIObject
{
    //----------------------------------
    // Variables
    //----------------------------------

    private enum TaskState
    {
        /// <summary>
        /// Only Contracted and Expanded react to OnClick, and only Expanded reacts to OnTouchOff;
        /// the other three states are held while a tween is running.
        /// </summary>
        Contracted,
        Expanding,
        Expanded,
        Contracting,
        Progressing,
    }

    // Constants
    private const int MinProgressBarWidth = 100;
    /// <summary>
    /// Added to both sides of the title width, so a title 100 wide gives a bar 160 wide.
    /// </summary>
    private const int ProgressBarTextPadding = 30;
    private const int MainBackExtraSpacing = 130;
    private const int TweenDuration = 350;

    //Public Variables
    /* ALL OUR COST STUFFS RIGHT HERE*/
    public gtUIObject energy_icon = null;
    public gtUIObject energy_text = null;
    public gtUIObject cash_icon = null;
    public gtUIObject cash_text = null;
    public gtUIObject container = null;
    public gtUIObject m_CostContainer = null;
    public gtUIObject m_TaskBG = null;
    public Color m_QuestColor;
    public Color m_ProjectColor;
    public Color m_DateColor;
    public Color m_HangoutColor;
    private string m_triggerName = null;
    private StarTaskObject Parent;
    //Protected Variables

    // Animator
    protected Animator m_animator;
    //Cost Variables
    private int cTotal = 0;
    /// <summary>
    /// These hold the last energy and cash amounts given to SetCost; TurnOnCosts shows a label only
    /// when its total is above zero.
    /// </summary>
    private int eTotal = 0;
    /// <summary>
    /// Set by SetSizeRetina so that the 2x setup in Init runs only once.
    /// </summary>
    private bool m_2xSized = false;

	/// <summary>
	/// Expanded widths, derived from the title text in Initialize and again in Progressed on
	/// completion; mainBackMaxWidth is instead a fixed 155 or 75.
	/// </summary>
	private float mainBackMaxWidth;
	private float progressBarMaxWidth;
	private float progressBackMaxWidth;

	/// <summary>
	/// Collapsed widths and the mask height, read in Init from the layout as it stands then;
	/// Contract tweens back to these values.
	/// </summary>
	private float mainBackMinWidth;
	private float progressBarMinWidth;
	private float progressBackMinWidth;
	private float progressBarMaskHeight;
	
	private TaskState taskState = TaskState.Contracted;

    /// <summary>
    /// The category icon chosen by ColorTask; Expand fades it out and Contract fades it back in, so
    /// Expand relies on ColorTask having set it.
    /// </summary>
    private GameObject icon;

    //----------------------------------
    // UI Objects
    //----------------------------------

    public GameObject iconContainer;
    public UnityEngine.UI.Image pointer;
	public gtImage MainBack;
	public gtImage ProgressBack;
	public gtImage ProgressBar;
    public UnityEngine.UI.Text ProgressBarText;
	public gtUIObject ProgressBarMask;

    //----------------------------------
    // Methods
    //----------------------------------

    public override void SetTaskReference(Task task)
    {
        // Initialize reads task, so it runs only after the base call.
        base.SetTaskReference(task);

        Initialize();
    }

    public override void HideTask()
    {
        // Contract starts its tweens and hides the title before the object is deactivated;
        // TurnOnCosts(false) hides both cost labels whatever the totals are.
        Contract();
        TurnOnCosts(false);
		this.gameObject.SetActive(false);
    }

    public override void ShowTask()
    {
		this.gameObject.SetActive(true);
    }

    private void SetSizeRetina()
    {
        m_2xSized = true;

        MainBack.gameObject.SetActive(true);
        ProgressBarText.gameObject.SetActive(true);
        ProgressBarText.gameObject.SetActive(false);
    }

    private void SetTransformRetina(GameObject p_GO)
    {
        // Doubles the position and size of each active RectTransform on p_GO and below; for
        // example, a 40 by 20 child at (10, 5) becomes 80 by 40 at (20, 10).
        RectTransform[] t_objects = p_GO.GetComponentsInChildren<RectTransform>();

        for (int i = 0; i < t_objects.Length; ++i)
        {
            t_objects[i].anchoredPosition *= 2;
            t_objects[i].sizeDelta *= 2;
        }
    }


    //----------------------------------
    // Public Methods
    //----------------------------------

    public void OnTouchOff()
    {
        switch (taskState)
        {
            case TaskState.Expanded:
                Contract();
                break;
        }
    }

    public void OnClick()
    {
        // A click while Expanded spends progress rather than closing; clicks during Expanding,
        // Contracting or Progressing fall through and do nothing.
        switch (taskState)
        {
            case TaskState.Contracted:
                Expand();
                break;
            case TaskState.Expanded:
                Progress();
                break;
        }
    }

    protected override void Init()
    {
        // The children are started before any of their sizes are read below.
        MainBack.Start();
        ProgressBack.Start();
        ProgressBar.Start();
        ProgressBarMask.Start();

        energy_text.Start();
        cash_text.Start();

        m_TaskBG.Start();

        // The 2x setup runs only while playing, on a device that gtHelpers reports as 2x, and once
        // per object.
        if (Application.isPlaying && gtHelpers.GetIs2xDevice() && !m_2xSized)
        {
            SetSizeRetina();
        }

        // These current sizes become the collapsed widths. Initialize subtracts
        // progressBarMinWidth from progressBackMinWidth, and both are still 0 there until this has
        // run.
        progressBackMinWidth = ProgressBack.rectTransform.sizeDelta.x;
        progressBarMinWidth = ProgressBar.rectTransform.sizeDelta.x;
        mainBackMinWidth = MainBack.rectTransform.sizeDelta.x;
        progressBarMaskHeight = ProgressBarMask.rectTransform.sizeDelta.y;

        // This needs both a StarTaskObject above and a task already set through SetTaskReference;
        // SetTaskPoint also queues nothing unless Initialize has already fetched the Animator.
        if (gameObject.transform.GetComponentInParent<StarTaskObject>() && task != null)
        {
            SetTaskPoint(gameObject.transform.GetComponentInParent<StarTaskObject>().m_VerDir == StarTaskObject.VDirection.Up,
                gameObject.transform.GetComponentInParent<StarTaskObject>().m_HorDir == StarTaskObject.HDirection.Right);
            ColorTask();
        }
    }

    private void Initialize()
    {
        // The text rect gets the raw measured width, while the bar uses it clamped and padded. A
        // title 80 wide gives progressBarMaxWidth 100 + 60 = 160, and with collapsed widths of 120
        // and 100 the back becomes 160 + 20 = 180.
        float barWidth = SetTitle(task.Definition.Text);

        ProgressBarText.rectTransform.sizeDelta = new Vector2(barWidth, ProgressBarText.rectTransform.sizeDelta.y);

        //Minimum widths.
        if (barWidth < MinProgressBarWidth)
            barWidth = MinProgressBarWidth;

        progressBarMaxWidth = barWidth + ProgressBarTextPadding * 2;
        progressBackMaxWidth = progressBarMaxWidth + (progressBackMinWidth - progressBarMinWidth);

        //Set Max Extra Main Back Spacing based on task state
        if (task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
        {
            mainBackMaxWidth = 155f;
        }
        else
        {
            mainBackMaxWidth = 75;
        }


        // The title stays hidden until Expanded shows it.
        SetTitleEnabled(false);
        m_animator = GetComponent<Animator>();
    }

    //----------------------------
    //Update
    //---------------------------
    public void Update()
    {
        // SetTaskPoint only records the trigger name; it is sent here on the next frame and then
        // cleared, so it fires once.
        if (m_triggerName != null)
        {
            m_animator.SetTrigger(m_triggerName);
            m_triggerName = null;
        }
    }



    private void Expand()
    {
        // The state is set before the tweens so that a second click during the opening does
        // nothing. Only the MainBack tween carries the Expanded callback, since all these tweens
        // share TweenDuration.
        taskState = TaskState.Expanding;

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTaskBubble, "open");

		gtTweener.AddTween(icon.GetComponent<gtImage>(), TweenDuration, gtTweener.EProgressStyle.EaseInOut)
            .TweenAlpha(0f);
		gtTweener.AddTween(MainBack, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(mainBackMaxWidth, MainBack.rectTransform.sizeDelta.y))
			.WithCallback(Expanded);
		gtTweener.AddTween(m_TaskBG, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBackMaxWidth, ProgressBack.rectTransform.sizeDelta.y));
		gtTweener.AddTween(ProgressBack, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBackMaxWidth, ProgressBack.rectTransform.sizeDelta.y));
		gtTweener.AddTween(ProgressBar, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBarMaxWidth, ProgressBar.rectTransform.sizeDelta.y));
		// The mask opens only to the share already done; for example, 3 of 10 clicks on a 160 bar
		// gives 48.
		gtTweener.AddTween(ProgressBarMask, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(GetCurrentProgressBarWidth(), progressBarMaskHeight));
    }

    private void Contract()
    {
        taskState = TaskState.Contracting;

        // The title is hidden at once, before the bar starts to shrink.
        SetTitleEnabled(false);

        if (icon != null)
        {
			gtTweener.AddTween(icon.GetComponent<gtImage>(), TweenDuration, gtTweener.EProgressStyle.EaseInOut)
                .TweenAlpha(1f);
        }
		gtTweener.AddTween(MainBack, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(mainBackMinWidth, MainBack.rectTransform.sizeDelta.y))
			.WithCallback(Contracted);

		gtTweener.AddTween(ProgressBack, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBackMinWidth, ProgressBack.rectTransform.sizeDelta.y));
		// m_TaskBG shrinks to the back's collapsed width, just as in Expand it grows along with
		// the back.
		gtTweener.AddTween(m_TaskBG, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBackMinWidth, ProgressBack.rectTransform.sizeDelta.y));
		gtTweener.AddTween(ProgressBarMask, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBarMinWidth, progressBarMaskHeight));
		gtTweener.AddTween(ProgressBar, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
			.TweenDimensions(new Vector2(progressBarMinWidth, ProgressBar.rectTransform.sizeDelta.y));
    }

    private void Progress()
    {
        // Nothing changes if the task refuses the step. Otherwise the Progressing state blocks
        // further clicks until Progressed returns the bubble to Expanded.
        if(!task.Progress()) return;

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTaskBubble, "spend");

        taskState = TaskState.Progressing;
		gtTweener.AddTween(ProgressBarMask, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
            .TweenDimensions(new Vector2(GetCurrentProgressBarWidth(), progressBarMaskHeight))
			.WithCallback(Progressed, taskState);

        // The energy label now shows the clicks left and the cash price becomes 0. If a first-time
        // cost was showing, SetCost therefore shrinks MainBack to 75 and hides the cash label.
        int remainingClicks = task.Definition.TotalClicks - task.SaveData.totalClicks;

        SetCost(remainingClicks, 0);
    }
    /* Transition Callbacks */
    private void Expanded(gtEvent e)
    {
        taskState = TaskState.Expanded;

        SetTitleEnabled(true);

        // Energy shows the clicks left; for example, 10 in total with 3 done gives 7. Cash shows
        // the single first-time cost, and only before the first click.
        int price = task.Definition.TotalClicks - task.SaveData.totalClicks;
        int cost = 0;

        if (task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
        {
            cost = task.Definition.FirstTimeCosts[0].Amount;
        }
        SetCost(price,cost);
        TurnOnCosts(true);
    }

    private void Contracted(gtEvent e)
    {
        taskState = TaskState.Contracted;
    }

    private void Progressed(gtEvent e)
    {
        // On completion the title is filled in and measured again, and the expanded widths are
        // updated for the next Expand; the bar itself is not resized here.
        if (task.IsTaskCompleted())
        {
            float barWidth = SetTitle(task.Definition.Text);

            ProgressBarText.rectTransform.sizeDelta = new Vector2(barWidth, ProgressBarText.rectTransform.sizeDelta.y);

            //Minimum widths.
            if (barWidth < MinProgressBarWidth)
                barWidth = MinProgressBarWidth;

            progressBarMaxWidth = barWidth + ProgressBarTextPadding * 2;
            progressBackMaxWidth = progressBarMaxWidth + (progressBackMinWidth - progressBarMinWidth);
        }

        // The bubble is Expanded again so the next click can progress, and task.Progressed runs
        // after this state change.
        taskState = TaskState.Expanded;
        task.Progressed();
    }

	private float SetTitle(string text)
	{
		// Placeholders are filled first; if the result holds both '@' and ':', it goes through a
		// second fill.
		string finalText = gtVariableTable.FillInString(text);
		if (finalText.Contains("@") && finalText.Contains(":"))
		{
			finalText = "%" + finalText + "%"; // wrap in delimiters since QuestUIMManager denotes missions with them
			finalText = gtVariableTable.FillInString(finalText);
		}
		ProgressBarText.text = finalText;
		// preferredWidth is the width the Text needs for this string, and callers size the bar
		// from it.
		return ProgressBarText.preferredWidth;
	}

    private void SetTitleEnabled(bool state)
    {
        ProgressBarText.gameObject.SetActive(state);
    }

    private float GetCurrentProgressBarWidth()
    {
        // The division is done in float so that integer division doesn't floor the fraction to 0;
        // 3 of 10 on a 160 bar gives 48.
        return progressBarMaxWidth * ((float)task.SaveData.totalClicks /
            (float)task.Definition.TotalClicks);
    }

    //------------------------------------------
    //Set Up Where the task Fixed Point Is
    //-----------------------------------------
    private void SetTaskPoint(bool isTop, bool isRightExpand)
    {
        // Without the Animator, no trigger is queued.
        if (m_animator == null)
        {
            return;
        }
        // Up or down comes from the parent's vertical direction, and the _left variant is used
        // when the parent does not expand to the right.
        if (isTop)
        {
            if (isRightExpand)
            {
                m_triggerName = "expand_up";
            }
            else
            {
                m_triggerName = "expand_up_left";
            }
        }
        else
        {
            if (isRightExpand)
            {
                m_triggerName = "expand_down";
            }
            else
            {
                m_triggerName = "expand_down_left";
            }
        }
    }


    private void ColorTask()
    {
        // Each category shows one child of iconContainer by index: quest 0, date 1, hangout 2, and
        // any other id 3 with the project colour. The previous icon is hidden first so that only
        // the current one stays on.
        if (task.Definition.CategoryId == "quest_task")
        {
            if (icon != null)
                icon.SetActive(false);
            icon = iconContainer.transform.GetChild(0).gameObject;
            icon.SetActive(true);
            pointer.color = m_QuestColor;
            MainBack.image.color = m_QuestColor;
            ProgressBar.image.color = m_QuestColor;
        }
        else if (task.Definition.CategoryId == "date_task")
        {
            if (icon != null)
                icon.SetActive(false);
            icon = iconContainer.transform.GetChild(1).gameObject;
            icon.SetActive(true);
            pointer.color = m_DateColor;
            MainBack.image.color = m_DateColor;
            ProgressBar.image.color = m_DateColor;
        }
        else if (task.Definition.CategoryId == "hangout_task")
        {
            if (icon != null)
                icon.SetActive(false);
            icon = iconContainer.transform.GetChild(2).gameObject;
            icon.SetActive(true);
            pointer.color = m_HangoutColor;
            MainBack.image.color = m_HangoutColor;
            ProgressBar.image.color = m_HangoutColor;
        }
        else
        {
            if (icon != null)
                icon.SetActive(false);
            icon = iconContainer.transform.GetChild(3).gameObject;
            icon.SetActive(true);
            pointer.color = m_ProjectColor;
            MainBack.image.color = m_ProjectColor;
            ProgressBar.image.color = m_ProjectColor;
        }
    }
    //----------------
    //Cost Displayer
    //---------------
    public void SetCost(int ePrice, int cPrice)
    {
        // MainBack shrinks to 75 when a cash price was showing and the new one is zero, which
        // matches the narrow width Initialize uses when no first-time cost applies.
        if (cTotal > 0 && cPrice == 0)
        {
			gtTweener.AddTween(MainBack, TweenDuration, gtTweener.EProgressStyle.EaseInOut)
                .TweenDimensions(new Vector2(75f, MainBack.rectTransform.sizeDelta.y));

        }
        eTotal = ePrice;
        cTotal = cPrice;

        UnityEngine.UI.Text eText; UnityEngine.UI.Text cText;

        eText = energy_text.GetComponent<gtUIText>().text;
        cText = cash_text.GetComponent<gtUIText>().text;

        eText.text = "" + eTotal;
        cText.text = "" + cTotal;

        // Only cash is hidden here; a zero energy total is hidden by TurnOnCosts.
        if ((cTotal == 0))
        {
            cash_icon.gameObject.SetActive(false);
            cash_text.gameObject.SetActive(false);

        }

    }// End of SetCost subroutine

    public void TurnOnCosts(bool Active)
    {
        // Each label follows Active only when its total is above zero; with a zero total it is
        // hidden either way.
        if (eTotal > 0)
        {
            energy_icon.gameObject.SetActive(Active);
            energy_text.gameObject.SetActive(Active);
        }
        else
        {
            energy_icon.gameObject.SetActive(false);
            energy_text.gameObject.SetActive(false);
        }
        if (cTotal > 0)
        {
            cash_icon.gameObject.SetActive(Active);
            cash_text.gameObject.SetActive(Active);
        }
        else
        {
            cash_icon.gameObject.SetActive(false);
            cash_text.gameObject.SetActive(false);
        }
    }

}
