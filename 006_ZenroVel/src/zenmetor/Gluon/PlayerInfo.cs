// Stands in for the Gluon client SDK's PlayerInfo (a sign-in and chat service not rebuilt here): a
// player as the service names it, in sign-in answers and chat room member lists.
namespace zenmetor.Gluon
{
	public class PlayerInfo
	{
		public string playerId;
		public string nickName;
	}
}
