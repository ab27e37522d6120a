/*
 * Declares a customize screen manager component that has no members.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;

public class StarCustomizeScreenManager : MonoBehaviour
{
}
