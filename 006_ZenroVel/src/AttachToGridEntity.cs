/*
 * Keeps this object hidden until the grid reports an added entity whose image name contains
 * nameToMatch, ignoring case, then moves it onto that entity and shows it.
 */
using UnityEngine;
using System;


public class AttachToGridEntity : MonoBehaviour
{
    public IsoGrid grid;
    public string nameToMatch;
    // Use this for initialization
    void Awake()
    {
        if (grid != null)
        {
            grid.GridEntityAdded += OnGridEntityAdded;
        }
        this.gameObject.SetActive(false);
    }

    void OnGridEntityAdded(GridEntity entity)
    {
        if (entity.imageName.ToLower().Contains(nameToMatch.ToLower()))
        {
            this.transform.position = entity.transform.position;
            this.gameObject.SetActive(true);
        }
    }
}
