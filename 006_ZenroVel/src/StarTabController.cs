/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;
using pellaNo.Objects;

public class StarTabController : MonoBehaviour 
{

       
}
