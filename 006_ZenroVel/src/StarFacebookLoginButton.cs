/*
 * Keeps a Facebook button's labels in step with the SDK login state and passes clicks to the
 * Facebook manager on the game manager. Start logs the SDK out if the network user has no stored
 * Facebook login ID. Update rewrites the labels only when the cached flag differs from the SDK's
 * current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarFacebookLoginButton : MonoBehaviour 
{
    private StarFacebookManager fbManager;
	public Text fbText;
	public Text fbPressedText;
	private bool isLoggedIn;

	private void Start()
	{
		if (NetworkUserProxy.Instance.FacebookLoginId == string.Empty && FB.IsLoggedIn)
		{
			FB.Logout();
		}

		if ( fbManager == null && StarGameManager.Instance != null )
		{
			fbManager = StarGameManager.Instance.GetComponent<StarFacebookManager>();
		}

		UpdateTextWithLoginStatus();
	}

	private void Update()
	{
		if (FB.IsLoggedIn != isLoggedIn)
		{
			UpdateTextWithLoginStatus();
		}
	}

	private void UpdateTextWithLoginStatus()
	{
		isLoggedIn = FB.IsLoggedIn;
		if (fbText != null)
		{
			if (isLoggedIn)
			{
				fbText.text = "LOG OUT";
				Safe.SetText(fbPressedText, "Log Out");
			}
			else
			{ 
				fbText.text = "SIGN IN";
				Safe.SetText(fbPressedText, "Sign in");
			}
		}
	}

	public void Click()
	{		
		if (fbManager != null)
		{
			fbManager.LoginToFB();			
		}
	}
}
