/*
 * Declares an empty MonoBehaviour, so attaching it adds no fields or behavior.
 */
using UnityEngine;
using pellaNo;

public class StarAtlasView : MonoBehaviour
{
}
