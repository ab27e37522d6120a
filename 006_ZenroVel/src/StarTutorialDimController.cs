/*
 * Shows a tutorial dimming overlay. Start subscribes to the DimScreenStart and DimScreenEnd events
 * on gtGameManager, and OnDestroy removes those subscriptions. A start event with a non-empty
 * string in UserData loads that prefab from Resources under "Tutorial/" and parents a copy here,
 * and an end event destroys that copy.
 */
using UnityEngine;
using pellaNo;

using pellaNo.Manager;
using pellaNo.Objects;

public class StarTutorialDimController : MonoBehaviour
{
	private GameObject dimmer;

	void Start()
	{
        gtGameManager.instance.AddCallback(ETutorial_Type.DimScreenStart, OnStartTutorial);
        gtGameManager.instance.AddCallback(ETutorial_Type.DimScreenEnd, OnStopTutorial);
	}

	void OnDestroy()
	{
        gtGameManager.instance.RemoveCallbacks(ETutorial_Type.DimScreenStart, OnStartTutorial);
        gtGameManager.instance.RemoveCallbacks( ETutorial_Type.DimScreenEnd, OnStopTutorial );
	}

	public void StartTutorial(string dimObject)
	{
		// Any earlier overlay is destroyed first, so if the new prefab is missing, no overlay is
		// left.
		if (dimmer != null)
		{
			GameObject.DestroyImmediate(dimmer);
			dimmer = null;
		}
		
		GameObject obj = Resources.Load("Tutorial/" + dimObject) as GameObject;
		if (obj != null)
		{
			dimmer = GameObject.Instantiate(obj);
		}

		if (dimmer != null)
        {
            // Passing false keeps the prefab's local layout under this transform instead of its
            // world position.
            dimmer.transform.SetParent( transform, false );
		}
	}

    private void OnStartTutorial( gtEvent e )
    {
        string gameObjectName = e.UserData as string;

        if ( !string.IsNullOrEmpty( gameObjectName ) )
        {
            StartTutorial( gameObjectName );
        }
    }

    private void OnStopTutorial( gtEvent e )
    {
        if ( dimmer != null )
        {
            GameObject.DestroyImmediate( dimmer );
        }
    }
}
