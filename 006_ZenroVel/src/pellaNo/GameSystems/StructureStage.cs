namespace pellaNo.GameSystems
{
	/// <summary>
	/// The stage numbers of ProjectInstance.basicData.stage, as ints (the same numbering as
	/// EProjectStage).
	/// </summary>
	public static class StructureStage
	{
		public const int kWorking = (int)EProjectStage.Working;
	}
}
