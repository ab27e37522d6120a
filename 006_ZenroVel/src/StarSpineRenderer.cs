using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Collections;

// <summary>
// This class renders spine characters to the texture.
// </summary>
public class StarSpineRenderer : MonoBehaviour {

	public Camera spineCamera;
	public RectTransform spineCanvas;
	public Transform spineAnchor;       //    spine prefab should not be in this hirachy
	public Transform offscreenAnchor;

	public class SpineRenderData
	{
		public RawImage targetImage;
		public RenderTexture targetTexture;
		public TelrotecDisplayCharacterController targetSpineController;

		public SpineRenderData(TelrotecDisplayCharacterController spine_controller, RenderTexture target_texture, RawImage target_image)
		{
			targetSpineController = spine_controller;
			targetTexture = target_texture;
			targetImage = target_image;
		}
	}
	/// <summary>
	/// Pool of textures; when it is empty, renders go ahead with a null texture and nothing is
	/// tracked.
	/// </summary>
	public List<RenderTexture> freeSpineTextures = new List<RenderTexture>();
	private List<SpineRenderData> usedSpineTextures = new List<SpineRenderData>();

	//Here are the parameters we set
	Vector3 adjustSpineScale = new Vector3( 0.6f, 0.6f, 0.6f );
	string shaderOverrideName = "Shaders/AlphaBones";

	StarNPCPrefabManager npcPrefabs;

	private bool isRendering = false;

	static GameObject spineRendererObj = null;
	void Awake()
	{
		// destroy self if another spine renderer exists
		if ( spineRendererObj != null )
		{
			DestroyImmediate ( gameObject );
			return;
		}

		spineRendererObj = gameObject;
		DontDestroyOnLoad ( gameObject ); 
	}

	void Start () 
	{
		npcPrefabs = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
	}

	void Update () 
	{

	}

	//Here we reset the render texture, and release all spines currently rendering back onto the stack.
	public void Reset()
	{
		StopAllCoroutines ();
		spineCamera.enabled = false;

		if(usedSpineTextures != null)
		{
			for(int i=0;i<usedSpineTextures.Count;i++)
			{
				ReleaseSpineRenderData( usedSpineTextures[i] );
				// Removing and stepping back empties the list one entry at a time; the Clear after
				// it then has nothing left.
				usedSpineTextures.RemoveAt(i  );
				i--;
			}
			usedSpineTextures.Clear();
		}

		isRendering = false;
	}

	// returns the new Spine that was rendered (or null)
	public StarSpineComponent RenderNewNPCSpineToImage ( string npc_id, string pose_name, gtHashTable<StarPlayerInfo.Customization> customizations, RawImage targetImage, System.Action doneLoadingCallback )
	{
		//We don't do anything anymore.
		return null;
	}

	//Here we render a DisplayCharacterSpine with applied customizations. Usefull for dynamic game spine rendering.
	public StarSpineComponent RenderCustomizedSpineToImage ( TelrotecDisplayCharacterController spineController, string pose_name, RawImage targetImage, System.Action doneLoadingCallback )
	{
		if(spineController == null)
		{
			return null;
		}

		spineController.ShowFront ();

		targetImage.color = new Color( targetImage.color.r,
		                               targetImage.color.g,
		                               targetImage.color.b,
		                               0.1f);

		GameObject spineControllerObj = spineController.gameObject;

		//Move to offscreen.
		spineControllerObj.transform.SetParent(offscreenAnchor);
		spineControllerObj.transform.localPosition = Vector3.zero;

		RenderTexture targetTexture = null;
		if(freeSpineTextures.Count > 0)
		{
			targetTexture = freeSpineTextures[0];
			freeSpineTextures.RemoveAt(0);
		}
		else
		{
			Debug.Log("Out of render textures!");
		}

		if(targetTexture != null)
		{
			usedSpineTextures.Add( new SpineRenderData(spineController, targetTexture, targetImage) );
		}

		StartCoroutine (RenderWhenLoaded( spineController, 
		                                  pose_name, 
		                                  targetImage, 
		                                  targetTexture, 
		                                  doneLoadingCallback ) );
		
		return spineController.GetFrontSpine();
	}

	/// <summary>
	/// Applies the customizations to both front and back spines before rendering, so that turning
	/// the character shows matching parts.
	/// </summary>
	public StarSpineComponent RenderNewSpineToImage ( TelrotecDisplayCharacterController spineController, string pose_name, CustomizationData customizations, RawImage targetImage, System.Action doneLoadingCallback )
	{
		if(spineController == null)
		{
			return null;
		}

		//Here we rebuild the sprite tables TextureAttachmentLoader uses so the image attachements
		//will update properly.
		if(!string.IsNullOrEmpty(shaderOverrideName))
		{
			// Clears the atlas table so image attachments are rebuilt from the new customizations.
			TextureAttachmentLoader.ClearAtlasTable();
			
			//Copy the linked list into the hash table.
			gtHashTable<StarPlayerInfo.Customization> custList = customizations.GetCustomizationTable();
			spineController.GetFrontSpine().UpdateCustomizations(custList, false, true, shaderOverrideName);
			spineController.GetBackSpine().UpdateCustomizations(custList, false, true, shaderOverrideName);
		}
		
		return RenderCustomizedSpineToImage ( spineController, pose_name, targetImage, doneLoadingCallback);
	}

	//We cannot override shaders with data constructed at runtime, this doesn't work in custom UI elements.
	private void OverrideSpineShaders ( StarSpineComponent spineComp )
	{
		Shader newShader = null;
		//Here we update all the spine image shaders to be the custom or defualt shader.
		if ( !string.IsNullOrEmpty(shaderOverrideName) )
		{
			newShader = Resources.Load<Shader>(shaderOverrideName);
		}
		else
		{
			return;
		}

		MeshRenderer meshRenderer = spineComp.gameObject.GetComponent<MeshRenderer>();
		if ( newShader == null && !string.IsNullOrEmpty(shaderOverrideName) )
		{
			return;
		}

		if ( meshRenderer == null )
		{
			return;
		}

		Material[] mats = meshRenderer.materials;
		for ( int i = 0; i < mats.Length; i++ )
		{
			mats[i].shader = newShader;
		}
	}

	//Here we wait for the spine component to load, then do all the scaling and positioning prep work.
	//Then we render.
	public IEnumerator RenderWhenLoaded( TelrotecDisplayCharacterController spineController, string pose_name, RawImage targetImage, RenderTexture targetTexture, System.Action doneLoadingCallback )
	{
		StarSpineComponent spineComp = spineController.GetFrontSpine();

		//Wait for itto load.
			while ( spineComp.isLoading )
			{
				yield return new WaitForSeconds (0.1f);
			}

		//Don't step all over other renders to the texture.
		while ( isRendering )
		{
			yield return 0;
		}

		//If a changed pose was passed in.
		if ( !string.IsNullOrEmpty ( pose_name ) )
		{
			spineComp.SetAnimationType (pose_name);
		}

		//Scale and image target.
		ScaledBasedOnRectSize scaler = spineController.GetComponent<ScaledBasedOnRectSize>();
		// Turned off so the rect scaler does not override the fixed render scale.
		scaler.enabled = false;

		targetImage.color = new Color( targetImage.color.r,
		                               targetImage.color.g,
		                               targetImage.color.b,
		                               1.0f);

		yield return StartCoroutine(RenderToImage(targetImage, targetTexture, spineController));

		//Once we render, we release the RenderData back to the button for other spines to use.
		ReleaseSpineRenderData(spineController);

		if ( doneLoadingCallback != null )
		{
			doneLoadingCallback();
		}
	}

	//Here we render the current state of the spine component to any render texture.
	public IEnumerator RenderToImage ( RawImage image, RenderTexture renderTex, TelrotecDisplayCharacterController spineController )
	{
		// The camera is on for exactly one frame, after the character has settled for one frame at
		// the anchor.
		isRendering = true;
		spineCamera.enabled = false;

		spineCamera.targetTexture = renderTex;
		spineController.transform.SetParent(spineAnchor);
		spineController.transform.localPosition = Vector3.zero;
		spineController.transform.localRotation = Quaternion.Euler (Vector3.zero);

		yield return 0;

		spineController.transform.localScale = adjustSpineScale;

		image.texture = renderTex;
		spineCamera.enabled = true;

		yield return 0;
		spineCamera.enabled = false;

		isRendering = false;
	}

	//Here we update an already created snapshot. This way we can reset things inside the spine component
	//without completely removing it from the camera's site.
	public void UpdateSpineSnapshot( TelrotecDisplayCharacterController spineController, System.Action doneRenderingCallback )
	{
		SpineRenderData renderData = FindRenderDataBySpine( spineController );
		if ( renderData == null ) {
			return;
		}

		StartCoroutine( RenderWhenLoaded( renderData.targetSpineController, null, renderData.targetImage, renderData.targetTexture, doneRenderingCallback ) );

	}

	//Releases a used spine position, texture, image, destroys the spine object.
	public void ReleaseSpineRenderData( TelrotecDisplayCharacterController spineController )
	{
		if( spineController == null )
		{
			//Look for Null references
			for(int i=0; i<usedSpineTextures.Count;i++)
			{
				if(usedSpineTextures[i].targetSpineController == null)
				{
					freeSpineTextures.Add(usedSpineTextures[i].targetTexture);
					usedSpineTextures.RemoveAt(i);
					i--;	
				}
			}
		}
		else
		{
			for ( int i = 0; i < usedSpineTextures.Count; i++ )
			{
				if ( object.ReferenceEquals ( spineController, usedSpineTextures[i].targetSpineController ) )
				{
					freeSpineTextures.Add( usedSpineTextures[i].targetTexture );
					usedSpineTextures.RemoveAt ( i );

					Destroy ( spineController.gameObject );

					return;
				}
			}
		}
	}

	/// <summary>
	/// Adds the texture back to the pool but does not remove the entry from usedSpineTextures; the
	/// caller has to do that.
	/// </summary>
	private void ReleaseSpineRenderData ( SpineRenderData usedRenderData )
	{
		freeSpineTextures.Add ( usedRenderData.targetTexture );
		TelrotecDisplayCharacterController spineController = usedRenderData.targetSpineController;
		Destroy ( usedRenderData.targetSpineController.gameObject );
	}

	public SpineRenderData FindRenderDataBySpine ( TelrotecDisplayCharacterController spineController )
	{
		for ( int i = 0; i < usedSpineTextures.Count; i++ )
		{
			if ( object.ReferenceEquals ( spineController, usedSpineTextures[i].targetSpineController ) )
			{
				return usedSpineTextures[i];
			}
		}

		return null;
	}

	//Old defualt values the the spines were scaled at.
	public void ScaleSpineCharToFitInTexture( StarSpineComponent spineComp, RectTransform rt )
	{
		//Create bounds, Simplified scaling and bounds.
		MeshRenderer mesh = spineComp.GetComponent<MeshRenderer>();
		
		Vector3 meshBound = mesh.bounds.size;
		float scaleRatioX = rt.sizeDelta.x / meshBound.x;
		float scaleRatioY = rt.sizeDelta.y / meshBound.y;
		float minScale = Mathf.Min( scaleRatioX, scaleRatioY );
		spineComp.transform.localScale = new Vector3( minScale, minScale, 1.0f );
	}

	public static gtHashTable<StarPlayerInfo.Customization> ConvertCustomizationsListToHashTable ( List<StarPlayerInfo.Customization> custList )
	{
		gtHashTable<StarPlayerInfo.Customization> custHashTable 
		= new gtHashTable<StarPlayerInfo.Customization>();
		
		for ( int i = 0; i < custList.Count; i++ )
		{
			// Adding the same slot name twice goes to a single hash key; what happens then depends
			// on gtHashTable.Add.
			custHashTable.Add ( gtHelpers.Hash(custList[i].slotName), custList[i] );
		}
		
		return custHashTable;
	}
	
	public static gtHashTable<StarPlayerInfo.Customization> ConvertCustomizationsListToHashTable ( StarPlayerInfo.Customization [] custList )
	{
		gtHashTable<StarPlayerInfo.Customization> custHashTable 
		= new gtHashTable<StarPlayerInfo.Customization>();
		
		for ( int i = 0; i < custList.Length; i++ )
		{
			custHashTable.Add ( gtHelpers.Hash(custList[i].slotName), custList[i] );
			}
		
		return custHashTable;
	}
};
