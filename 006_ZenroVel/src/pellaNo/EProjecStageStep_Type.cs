namespace pellaNo
{
	/// <summary>
	/// The steps of a project's stages, numbered as ProjectInstance.basicData.stage (EProjectStage):
	/// the audition, then the collaboration (working) stage.
	/// </summary>
	public enum EProjecStageStep_Type
	{
		audition = 2,
		colab = 3,
	};
}
