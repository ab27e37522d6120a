/*
 * Variable table event key; VariableChanged is the sole member, at 1400.
 */
namespace pellaNo
{
	public enum EVariableTable_Type
	{
		VariableChanged = 1400
	};
}
