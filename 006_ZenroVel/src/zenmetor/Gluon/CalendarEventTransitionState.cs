/*
 * Transition states NOT_STARTED, STARTED and ENDED, valued 0 to 2 in order.
 */
namespace zenmetor.Gluon {
	public enum CalendarEventTransitionState {
		NOT_STARTED,
		STARTED,
		ENDED,
	}
}
