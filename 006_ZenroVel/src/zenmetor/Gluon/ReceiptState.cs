namespace zenmetor.Gluon
{
/// <summary>
/// RECEIVED precedes SENT, so don't compare these values to judge progress.
/// </summary>
public enum ReceiptState
{
    RECEIVED, //SentReceipts (would mostly mean "not yet accepted")
    SENT, //SentReceipts
    DENIED, //SentReceipts
    ACCEPTED //SentReceipts (Mostly USELESS information for the player, it's for server tracking purposes)
}
}
