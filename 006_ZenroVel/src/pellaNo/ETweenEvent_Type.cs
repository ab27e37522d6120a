/*
 * Tween event keys counting up from 100: Complete is 101 and EarlyTermination is 102.
 */
using System;

namespace pellaNo
{
	public enum ETweenEvent_Type
	{
		Progress = 100,
		Complete,
		EarlyTermination
	};
}
