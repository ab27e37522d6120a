/*
 * Two entity kinds, PLAYER 0 and GROUP 1; PLAYER is the default.
 */
namespace zenmetor.Gluon {
	public enum EntityType {
		PLAYER,
		GROUP
	}
}
