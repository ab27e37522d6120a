/*
 * On Start, sends a login with empty strings through NetworkManager's RestCall coroutine; both
 * result callbacks ignore what they receive.
 */
using UnityEngine;

public class RestTestBed : MonoBehaviour
{
	private RestLogin reqLogin;

	// Use this for initialization
	void Start ()
	{
		reqLogin = new RestLogin(string.Empty, string.Empty, SuccessLogin, FailureDelegate);

		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(reqLogin));
	}

	private void SuccessLogin(RestLogin restLogin)
	{
	}

	private void FailureDelegate(AppProtos.Error error, string errorText)
	{
	}
}
