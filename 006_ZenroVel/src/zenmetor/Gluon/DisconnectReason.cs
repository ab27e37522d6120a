/*
 * Three disconnect reasons with implicit values 0 to 2; ClientInitiated is the default.
 */
namespace zenmetor.Gluon {
	public enum DisconnectReason {
		ClientInitiated,
		ServerDisconnected,
		NetworkError
	}
}
