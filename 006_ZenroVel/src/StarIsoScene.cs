/*
 * On Start, announces the scene's level type by raising an event carrying Type through the game
 * manager's event handler.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class StarIsoScene : MonoBehaviour
{
	public enum LevelType
	{
		Crib,
		Interior,
		Exterior
	};
	public LevelType Type;
	public string LevelDisplayName;

    public class SceneTypeEventData
    {
        public LevelType Type;
    };
  
	// Use this for initialization
	void Start () {
		gtGameManager.instance.EventHandler.Raise(new gtEvent(Type, null));
	}
	
}
