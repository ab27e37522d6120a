using System;
using pellaNo.GameSystems;

namespace pellaNo.Objects
{
    /// <summary>
    /// gtException. General purpose exception.
    /// </summary>
	public class gtException : Exception
	{
		public gtException(string msg) : base(msg) { }
		/// <summary>
		/// The message becomes "msg, code", while the subclasses below put the code first as "code:
		/// msg".
		/// </summary>
		public gtException(string msg, BlErrorCode errorC) : base(String.Format("{0}, {1}", msg, errorC )) {}
		public gtException(string msg, Exception inner) : base(msg, inner) {}
  	}

    /// <summary>
    /// gtTweenException.  Exception related to gtTween errors.
    /// </summary>
  	public class gtTweenException : gtException
    {
		public gtTweenException(string msg, BlErrorCode errorC) : base(String.Format("{0}: {1}", errorC, msg)) {}
  	}

    /// <summary>
    /// gtProjectException.  Exception related to errors loading and reading project files.
    /// </summary>
    public class gtProjectException : gtException
    {
		public gtProjectException( ProjectInstance instance, string msg, BlErrorCode errorC ) : base(String.Format("{0}: {1}", errorC, msg))
		{
			projectInstance = instance;
		} 
    	
		public ProjectInstance ProjectInstance
		{
			get
			{
				return projectInstance;
			}
			set
			{
				projectInstance = value;
			}
		}
		
		private ProjectInstance projectInstance;
    }
    
}
