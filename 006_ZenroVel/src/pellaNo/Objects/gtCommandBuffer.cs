/*
 * Builds an ordered list of gtCommand objects from a JSON array and walks it with a stack of
 * program counters. currCommand holds one command index per depth, and currPCDepth selects the
 * active one. MoveToNextCommand advances the current depth. JumpTo pushes a new depth that starts
 * at a given index, and LeaveJump pops back to the caller's index, which resumes where it stopped.
 */
using System.Collections.Generic;

namespace pellaNo.Objects
{
	/// <summary>
	/// gtCommandBuffer. The command buffer which stores a list of commands 
	/// associated with a given condition.
	/// </summary>
	public class gtCommandBuffer : gtObject
	{		
		public static int CommandBufferFileDataCode = gtHelpers.FourCC('S','T','C','B');
		public static string CommandNameEnd = "end";
		public static string CommandNameReturn = "return";
		public static string CommandNameRun = "run";
		
		private const int maxParameterCount = 32;
		public static int MaxParameterCount
		{
			get
			{
				return maxParameterCount;
			}
		}



		
		public gtCommandBuffer() : base()
		{
			// The same constant sizes the stack of command indices, one slot per jump depth.
			currCommand = new int[maxParameterCount];
			commands = new List<gtCommand>();

		}

		public BlErrorCode Init(List<object> jsonCmds)
		{
			// Commands already in the list are kept, and on an error the ones added before it
			// stay; Clear empties everything.
			currCommand[0] = 0;
			for(int ii=0; ii<jsonCmds.Count; ++ii)
			{
				gtCommand command = new gtCommand();
				// Init's error code is returned, so an entry without "cmd" is not added.
				BlErrorCode err = command.Init((Dictionary<string, object>)jsonCmds[ii]);
				if(err != BlErrorCode.kSuccess)
				{
					return err;
				}
				
				commands.Add(command);
			}
			
			return BlErrorCode.kSuccess;
		}

		public void Clear()
		{
			commands.Clear();
			System.Array.Clear(currCommand, 0, currCommand.Length);
			currPCDepth = 0;
		}



		public bool HasCommand(string name)
		{
			for(int ii=0; ii < commands.Count; ++ii)
			{
				if(commands[ii].Name == name)
				{
					return true;
				}
			}
			return false;
		}

		public gtCommand GetActiveCommand()
		{
			// Returns null for a depth outside the stack or an index past the last command, which
			// marks the end of the run.
			if(currPCDepth >= maxParameterCount || currPCDepth < 0)
			{
				return null;
			}
			if(currCommand[currPCDepth] >= commands.Count)
			{
				return null;
			}
			return commands[currCommand[currPCDepth]];
		}

		public void MoveToNextCommand()
		{
			currCommand[currPCDepth]++;
		}

		public void JumpTo(int cmdIndex)
		{
			// Depth increases before the index is written, so the caller's index stays in the slot
			// below for LeaveJump.
			currPCDepth++;
			currCommand[currPCDepth] = cmdIndex;
		}

		public void LeaveJump()
		{
			currPCDepth--;
		}


		List<gtCommand> commands;
        int[] currCommand;
		int currPCDepth;
	} // class
	
	
} // namespace pellaNo.Objects
