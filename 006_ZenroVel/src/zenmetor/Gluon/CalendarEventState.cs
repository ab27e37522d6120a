/*
 * Calendar event states ACTIVE, CONSUMING and CONSUMED, valued 0 to 2.
 */
namespace zenmetor.Gluon {
	public enum CalendarEventState {
		ACTIVE,
		CONSUMING,
		CONSUMED,
	}
}
