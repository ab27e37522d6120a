using UnityEngine;
using System.Collections.Generic;

public class GridObstacleCollider : MonoBehaviour
{
    public Collider collider;

    // UpdateOccupiers calls ForceUpdate for every occupier, just to avoid overlapping on the same tile
    public List<CharacterGridCollider> occupiers = new List<CharacterGridCollider>();

    void Awake()
    {
        collider = gameObject.GetComponent<Collider>();
    }

    public int gridPosX { get; set; }
    public int gridPosY { get; set; }
    public int drawingOrder { get; set; }

    public bool isOccupied
    {
        get { return occupiers.Count > 0; }
    }

    // Pass a reference for every occupier that is currently near this occupier
    public void AddToOccupied(CharacterGridCollider charCol)
    {
        // Duplicates are not checked, so adding twice needs two removes before isOccupied turns
        // false.
        occupiers.Add(charCol);
    }

    public void RemoveFromOccupied(CharacterGridCollider charCol)
    {
        occupiers.Remove(charCol);
    }

    /// <summary>
    /// Null entries are skipped, which covers destroyed occupiers.
    /// </summary>
    public void UpdateOccupiers()
    {
        foreach (var occupier in occupiers)
        {
            if (occupier != null)
            {
                occupier.ForceUpdate(this);
            }
        }
    }
}
