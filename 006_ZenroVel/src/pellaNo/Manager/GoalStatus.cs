namespace pellaNo
{
	namespace Manager
	{
		/// <summary>
		/// Quest objective completion status enums
		/// </summary>
		public enum GoalStatus
		{
			/// <summary>
			/// Incomplete is zero, so an unset goal reads as incomplete.
			/// </summary>
			Incomplete,
			Complete,
			Failed,
			Hidden
		};
	}
}
