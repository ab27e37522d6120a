/*
 * Keeps two spine-driven character views, a front and an optional back, and switches which one is
 * displayed while recording the choice in IsShowingFront. Awake caches each spine's MeshRenderer
 * and then calls ShowFront, so by default GetCurrentVisibleSpine returns the front spine. Both
 * UpdateCustomizations overloads push the same data to both spines, so the hidden view carries the
 * same customization as the visible one.
 */
using pellaNo.Collections;
using UnityEngine;

public class TelrotecDisplayCharacterController : MonoBehaviour
{
	[SerializeField]
	private StarSpineComponent frontSpine;

	[SerializeField]
	private StarSpineComponent backSpine;

	[SerializeField]
	private bool disableFrontBackToggle;

	/// <summary>
	/// Found in Awake. ShowFront, ShowBack and HideFront touch the front spine only when this is
	/// non-null, that is, when the front spine exists and carries a MeshRenderer.
	/// </summary>
	private MeshRenderer frontRenderer;

	private MeshRenderer backRenderer;

	public bool IsShowingFront
	{
		get;
		private set;
	}

	public bool IsValid
	{
		get;
		private set;
	}

	private void Awake()
	{
		this.IsValid = true;
		if (this.frontSpine != null)
		{
			this.frontRenderer = this.frontSpine.GetComponent<MeshRenderer>();
		}
		if (this.backSpine != null)
		{
			this.backRenderer = this.backSpine.GetComponent<MeshRenderer>();
		}
		// ShowFront returns early when disableFrontBackToggle is set. IsShowingFront then stays
		// false, so GetCurrentVisibleSpine returns the back spine.
		this.ShowFront();
	}

	public void ActivateBackSpine(bool b)
	{
		Safe.SetActive(this.backSpine, b);
	}

	public void ShowFront()
	{
		// With the toggle disabled, neither spine is shown or hidden and IsShowingFront keeps its
		// previous value.
		if (this.disableFrontBackToggle)
		{
			return;
		}
		if (this.frontRenderer != null)
		{
			this.frontSpine.ShowCharacter();
			// Each spine shown or hidden here also gets its update flag set. HideFront and
			// HideBack hide a spine without setting that flag.
			this.frontSpine.update = true;
		}
		if (this.backSpine != null)
		{
			this.backSpine.HideCharacter();
			this.backSpine.update = true;
		}
		this.IsShowingFront = true;
	}

	public void HideFront()
	{
		if (this.frontRenderer != null)
		{
			this.frontSpine.HideCharacter();
		}
	}

	public void HideBack()
	{
		if (this.backSpine != null)
		{
			this.backSpine.HideCharacter();
		}
	}

	public void ShowBack()
	{
		if (this.disableFrontBackToggle)
		{
			return;
		}
		if (this.frontRenderer != null)
		{
			this.frontSpine.HideCharacter();
			this.frontSpine.update = true;
		}
		if (this.backSpine != null)
		{
			this.backSpine.ShowCharacter();
			this.backSpine.update = true;
		}
		this.IsShowingFront = false;
	}

	public void UpdateCustomizations(gtHashTable<StarPlayerInfo.Customization> customizations, bool hideChar = false)
	{
		this.frontSpine.UpdateCustomizations(customizations, hideChar, true, string.Empty, null);
		if (this.backSpine != null)
		{
			this.backSpine.UpdateCustomizations(customizations, hideChar, true, string.Empty, null);
		}
	}

	public void UpdateCustomizations(CustomizationData custData)
	{
		// Unlike the other overload, this one calls no method on the spines. It only stores the
		// data, the defined colours and the test flag on each spine.
		this.frontSpine.storedCustData = custData;
		this.frontSpine.definedColors = StarPlayerInfo.Instance.DefinedColors;
		this.frontSpine.test = true;
		if (this.backSpine != null)
		{
			this.backSpine.storedCustData = custData;
			this.backSpine.definedColors = StarPlayerInfo.Instance.DefinedColors;
			this.backSpine.test = true;
		}
	}

	public StarSpineComponent GetFrontSpine()
	{
		return this.frontSpine;
	}

	public StarSpineComponent GetBackSpine()
	{
		return this.backSpine;
	}

	public StarSpineComponent GetCurrentVisibleSpine()
	{
		// When IsShowingFront is false this returns the back spine, which is null if none is
		// assigned.
		if (this.IsShowingFront)
		{
			return this.frontSpine;
		}
		return this.backSpine;
	}
}
