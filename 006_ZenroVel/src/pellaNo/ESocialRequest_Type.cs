/*
 * Social request key whose single member, SocialRequest, is explicitly 0.
 */
namespace pellaNo
{
	public enum ESocialRequest_Type
	{
		SocialRequest = 0
	};
}
