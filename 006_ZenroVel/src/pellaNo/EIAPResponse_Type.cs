/*
 * Purchase response key with ReceiptReceived at 1200 as its only member.
 */
namespace pellaNo
{
	public enum EIAPResponse_Type
	{
        ReceiptReceived = 1200
	};
}
