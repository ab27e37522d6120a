/*
 * Three error actions with DISCARD as value 0, and therefore the default.
 */
namespace zenmetor.Gluon {
	public enum ErrorAction {
		DISCARD,
		HOLD_AND_RESEND,
		FIX_AND_RESEND
	}
}
