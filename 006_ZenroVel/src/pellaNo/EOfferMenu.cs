/*
 * Offer menu event key with Closed at 5400 as its only member.
 */
namespace pellaNo
{
public enum EOfferMenu
{
    Closed = 5400
};
}
