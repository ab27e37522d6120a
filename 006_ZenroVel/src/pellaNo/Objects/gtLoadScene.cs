/*
 * Drives the loading screen. It starts its two optional text labels, then asks gtGameManager to
 * load the last save location until that call returns true. Meanwhile it shows the manager's
 * loading message every frame.
 */
using UnityEngine;
using pellaNo.Manager;
using pellaNo.UI;

namespace pellaNo.Objects
{
    /// <summary>
	/// gtLoadScene.  Basic background used during a scene load transition.
	/// </summary>
	public class gtLoadScene : MonoBehaviour
	{

		public gtUIText hintText;
		public gtUIText loadingText;

		public virtual void Start()
		{
			if(hintText != null)
			{
				hintText.Start();
			}

			if(loadingText != null)
			{
				loadingText.Start();
			}

			// A false result makes Update call it again on the next frame.
			isChangingScenes = gtGameManager.instance.LoadLastSaveLocation(null);
		}
		
		public virtual void Update()
		{
			if(loadingText != null && loadingText.text != null)
			{
				loadingText.text.text = gtGameManager.instance.GetLoadingMessage();
			}

			if(!isChangingScenes)
			{
				isChangingScenes = gtGameManager.instance.LoadLastSaveLocation(null);
			}
		}
		
		protected bool isChangingScenes = false;      
	}
}
