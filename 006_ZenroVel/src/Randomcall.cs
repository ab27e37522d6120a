using UnityEngine;

public class Randomcall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each click opens the level-up dialog with the fixed argument 2.
    /// </summary>
    public void OnClick()
    {
        StarLevelUpDialog.Instance.SetupLevelUpDialog(2);
    }
}
