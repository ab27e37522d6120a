using System;

namespace Zenmetor.FANCurser
{
	public static class Curser
	{
		/// <summary>
		/// The empty starting handler keeps onSuccess non-null when CurseIt invokes it.
		/// </summary>
		public static event System.Action onSuccess = () => { };
		
		static System.Action adr = null;

		public static void CurseIt()
		{
			onSuccess(); 
		}
	}
}
