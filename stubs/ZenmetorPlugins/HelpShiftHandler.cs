// Stands in for the customer-support (Helpshift) component that the game manager's object may
// carry. There is no support service on this machine: Init does nothing.

using UnityEngine;

public class HelpShiftHandler : MonoBehaviour
{
    public void Init()
    {
    }
}
