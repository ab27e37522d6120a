/*
 * Shows a project's progress, from 0 to 1, as five star sliders, each covering one fifth of the
 * range. UpdateProjectMeter fills the sliders and always raises the meter event. Only while the
 * view is visible and active does it also raise the active-meter event and a star-filled event for
 * each fifth crossed since the last value. Disabling the view resets all five sliders.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class HudQuestProjectView : BaseView
{
    public ProjectStarSliderMeters ProjectMeters;
    public UnityEvent OnProjectComplete;
    public HudCurrencyView.FloatEvent OnProjectMeterUpdated;
    public HudCurrencyView.FloatEvent OnProjectMeterUpdatedWhileActive;
    public HudCurrencyView.IntEvent OnProjectStarFilled;
    public UnityEvent OnStyleBonus;
    /// <summary>
    /// The previous value, stored even while the view is hidden, so thresholds crossed while hidden
    /// never raise a star event afterward.
    /// </summary>
    private float projectMeter;
    public TestProject testProject;

    private void OnDisable()
    {
        ProjectMeters.Reset();
    }

    public void RaiseProjectComplete()
    {
        OnProjectComplete.Invoke();
    }

    public void SetStyleBonus()
    {
        OnStyleBonus.Invoke();
    }

    public void UpdateProjectMeter(float value)
    {
        UpdateProjectMeters(value);
        OnProjectMeterUpdated.Invoke(value);
        if (IsVisible && gameObject.activeInHierarchy)
        {
            OnProjectMeterUpdatedWhileActive.Invoke(value);
            // Each threshold is tested on its own, so a jump from 0.1 to 0.65 raises stars 1, 2
            // and 3 in that order; a falling value raises none.
            if (projectMeter < 0.2f && value >= 0.2f)
            {
                OnProjectStarFilled.Invoke(1);
            }

            if (projectMeter < 0.4f && value >= 0.4f)
            {
                OnProjectStarFilled.Invoke(2);
            }

            if (projectMeter < 0.6f && value >= 0.6f)
            {
                OnProjectStarFilled.Invoke(3);
            }

            if (projectMeter < 0.8f && value >= 0.8f)
            {
                OnProjectStarFilled.Invoke(4);
            }

            if (projectMeter < 1f && value >= 1f)
            {
                OnProjectStarFilled.Invoke(5);
            }
        }

        projectMeter = value;
    }

    private void UpdateProjectMeters(float value)
    {
        // Only the partly filled star animates through SetSlider; the others get their value
        // directly. Example: 0.5 fills stars 1 and 2, sets star 3 to (0.5 - 0.4) / 0.2 = 0.5, and
        // empties stars 4 and 5. Values above 1 match no branch and leave the sliders as they
        // were.
        if (value <= 0.2f)
        {
            ProjectMeters.star1.SetSlider(value / 0.2f);
            ProjectMeters.star2.value = 0f;
            ProjectMeters.star3.value = 0f;
            ProjectMeters.star4.value = 0f;
            ProjectMeters.star5.value = 0f;
            return;
        }
        if (value <= 0.4f)
        {
            ProjectMeters.star1.value = 1f;
            ProjectMeters.star2.SetSlider((value - 0.2f) / 0.2f);
            ProjectMeters.star3.value = 0f;
            ProjectMeters.star4.value = 0f;
            ProjectMeters.star5.value = 0f;
            return;
        }
        if (value <= 0.6f)
        {
            ProjectMeters.star1.value = 1f;
            ProjectMeters.star2.value = 1f;
            ProjectMeters.star3.SetSlider((value - 0.4f) / 0.2f);
            ProjectMeters.star4.value = 0f;
            ProjectMeters.star5.value = 0f;
            return;
        }
        if (value <= 0.8f)
        {
            ProjectMeters.star1.value = 1f;
            ProjectMeters.star2.value = 1f;
            ProjectMeters.star3.value = 1f;
            ProjectMeters.star4.SetSlider((value - 0.6f) / 0.2f);
            ProjectMeters.star5.value = 0f;
            return;
        }
        if (value <= 1f)
        {
            ProjectMeters.star1.value = 1f;
            ProjectMeters.star2.value = 1f;
            ProjectMeters.star3.value = 1f;
            ProjectMeters.star4.value = 1f;
            ProjectMeters.star5.SetSlider((value - 0.8f) / 0.2f);
        }
    }

    [ContextMenu("Test Update Project")]
    private void TestUpdateProject()
    {
        UpdateProjectMeter(testProject.projectMeterValue);
    }

    public override BaseView.ValidationViewInfo Validate()
    {
        return new BaseView.ValidationViewInfo();
    }

    [Serializable]
    public class ProjectStarSliderMeters
    {
        public AnimatedSlider star1;
        public AnimatedSlider star2;
        public AnimatedSlider star3;
        public AnimatedSlider star4;
        public AnimatedSlider star5;

        public void Reset()
        {
            star1.Reset();
            star2.Reset();
            star3.Reset();
            star4.Reset();
            star5.Reset();
        }
    }

    [Serializable]
    public class TestProject
    {
        public float projectMeterValue;
    }
}
