/*
 * Single-member event key; OnCashSpend takes the default value 0.
 */
namespace pellaNo
{
	public enum CashSpendEvent
	{
		OnCashSpend
	};
}
