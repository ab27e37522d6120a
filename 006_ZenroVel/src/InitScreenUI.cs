/*
 * Creates a DialogPopupsController on Awake and initializes it with the assigned popup view and
 * canvas.
 */
using UnityEngine;

public class InitScreenUI : MonoBehaviour
{
    public DialogPopupsView		popupsView;

    public Canvas				canvas;

	#region MonoBehaviour

	private void Awake()
	{
		DialogPopupsController popupsController = gameObject.AddComponent< DialogPopupsController >();
		popupsController.Initialize( popupsView, null, canvas );
	}

	private void Start()
	{
	}

	#endregion MonoBehaviour
}
