/*
 * Three authentication states with implicit values 0 to 2.
 */
using String = System.String;

namespace zenmetor.Gluon {

	public enum AuthenticationState {
		AUTHENTICATING,
		ALREADY_AUTHENTICATED,
		ERROR
	}
}
