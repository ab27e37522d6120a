/*
 * Four document owner kinds valued 0 to 3; PLAYER is the default.
 */
namespace zenmetor.Gluon {
	public enum DocumentOwnerType {
		PLAYER,
		GAME,
		GROUP,
		ADMINISTRATOR
	}
}
