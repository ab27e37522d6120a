using UnityEngine;
using UnityEngine.Events;
using pellaNo.Utilities;

/// <summary>
/// Major category UI tabs
/// </summary>
[System.Serializable]
public class MajorCategorySelectionEvent : UnityEvent<FurnitureMajorCategory>{ }

/// <summary>
/// Minor category UI tabs
/// </summary>
[System.Serializable]
public class MinorCategorySelectionEvent : UnityEvent<FurnitureMinorCategory>{ }
