/*
 * Adds nothing to BaseUiController; the constructor is empty and it holds no state.
 */
using UnityEngine;

public class HudCustomizeUiController : BaseUiController
{
    #region Lifecycle

    public HudCustomizeUiController() {}

    #endregion
}
