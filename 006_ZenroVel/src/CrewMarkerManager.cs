/*
 * A Unity component holding crew placement marker lists, a marker-type table and a random
 * generator, with lifecycle hooks and gtEvent handlers for project and crew selection.
 */
using System.Collections.Generic;
using System;


using UnityEngine; 
using Zenmetor.Localization;

using pellaNo;
using pellaNo.Objects;


public class CrewMarkerManager : MonoBehaviour
{		
	/// <summary>
	/// Public, so other code or the Unity Inspector can fill it; activeMarkers is kept as a
	/// separate private list.
	/// </summary>
	public List<StarCrewPlacementMarker> crewMarkers = new List<StarCrewPlacementMarker>();
		
	private List<StarCrewPlacementMarker> activeMarkers = new List<StarCrewPlacementMarker>();
	private CrewMarkerTypes occupationDistributions = new CrewMarkerTypes();
	private System.Random rng = new System.Random();

    void Start()
    {
    }

    void OnDestroy()
    {
    }


    void Update()
    {
    }

    /// <summary>
    /// Takes a gtEvent, the type that script actions raise through gtGameManager's EventHandler.
    /// </summary>
    public void OnProjectStartedEvent(gtEvent e)
    {
    }
    public void OnProjectResumedEvent(gtEvent e)
    {
    }
    public void OnProjectCompletedEvent(gtEvent e)
    {
    }

    public void OnCrewMemberSelectedEvent(gtEvent e)
    {
    }


}
