/*
 * Runs lists of commands loaded from JSON, each held in a gtCommandBuffer reserved from a pool.
 * The last buffer in the pool is the active one, so a list started while another runs takes over
 * until it ends. DoCommand handles End and Return itself and passes every other command to the
 * callback given to RunCommandBuffer, or otherwise to the controller from SetController. The
 * arrays of callbacks and last-begun commands are indexed by pool slot. Init sizes them together
 * with the pool, and OnAwake runs Init after Destroy.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using pellaNo.Collections;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	public abstract class gtCommandBufferController
	{
		public abstract bool HandleCommand( gtCommand cmd );
	}

	[System.Serializable]
	public class CommandManagerInfo
	{
		public int numberOfBuffers = 3;
		public string resourceFolder = "GameContent/CommandLists";
	}

	public sealed class gtCommandBufferManager : gtStaticComponent<gtCommandBufferManager>
	{
		/// <summary>
		/// Returns true to advance past the command, false to hold it.
		/// </summary>
		public delegate bool HandleCommandCB( gtCommand cmd );

		/// <summary>
		/// Per pool slot, the last command DoCommand handed on; DoCommand uses it to avoid
		/// re-running a held command.
		/// </summary>
		private gtCommand[] 		m_lastCmdBegunProcessing;
		private gtPool<gtCommandBuffer>	m_commandPool;
		private HandleCommandCB[]	m_commandCallbacks;
		private gtCommandBufferController m_commandBufferController;
		private gtCommandBuffer		m_activeCmdBuffer;
		private int 				m_currentBuffer = -1;

		public CommandManagerInfo managerInfo;

		public void Destroy()
		{
			if ( m_commandPool != null )
			{
				m_commandPool.ReleaseAll();
				m_commandPool.Destroy();
			}
			m_commandPool = null;
			m_commandBufferController = null;

			m_lastCmdBegunProcessing = null;
			m_activeCmdBuffer = null;
		}

		public void Init()
		{
			m_commandPool = new gtPool<gtCommandBuffer>( managerInfo.numberOfBuffers );
			m_commandCallbacks = new HandleCommandCB[managerInfo.numberOfBuffers];
			m_lastCmdBegunProcessing = new gtCommand[managerInfo.numberOfBuffers];
			m_activeCmdBuffer = null;
		}

		public void SetController<T>() where T : gtCommandBufferController, new()
		{
			m_commandBufferController = new T();
		}

		public BlErrorCode RunCommandBuffer( string resourceName, HandleCommandCB callback )
		{
			// load buffer
			List<object> commands;
			BlErrorCode errorCode = LoadData( resourceName, out commands );
			if ( errorCode != BlErrorCode.kSuccess )
				return errorCode;

			m_activeCmdBuffer = m_commandPool.Reserve();
			m_activeCmdBuffer.Clear();

			errorCode = m_activeCmdBuffer.Init( commands );
			if ( errorCode == BlErrorCode.kSuccess )
			{
				// The newly reserved buffer is taken to be the last in the pool, so its slot is
				// Count - 1. With one buffer already running, Count becomes 2 and the new buffer
				// uses slot 1.
				m_currentBuffer = m_commandPool.Count - 1;
				// Reset so that the buffer's first command is not mistaken for one already begun.
				m_lastCmdBegunProcessing[m_currentBuffer] = null;
				m_commandCallbacks[m_currentBuffer] = callback;
			}
			else
			{
				m_commandPool.Release( m_activeCmdBuffer );
			}

			return BlErrorCode.kSuccess;
		}

		public void DoCommand()
		{
			if ( m_commandBufferController == null )
				return;

			gtCommand cmd = GetActiveCommand();
			// A command recorded as begun ends the loop. When a handler returns false, NextCommand
			// records the command without moving on. This call and later DoCommand calls then skip
			// it until MoveToNextCommand is called from outside.
			while ( cmd != null && cmd != GetCommandBegunProcessing() )
			{
				bool moveToNextCommand = true;

				if ( cmd.Name == gtCommandBuffer.CommandNameEnd )
				{
					moveToNextCommand = false;
					m_activeCmdBuffer.LeaveJump();
				}
				else if ( cmd.Name == gtCommandBuffer.CommandNameReturn )
				{
					moveToNextCommand = false;

					// command buffers can have multiple Loops/Conditions, iterate on them until we're out
					while ( m_activeCmdBuffer.GetActiveCommand() != null )
						m_activeCmdBuffer.LeaveJump();
				}
				else if ( m_currentBuffer < m_commandCallbacks.Length &&
						  m_commandCallbacks[m_currentBuffer] != null )
				{
					// A callback given to RunCommandBuffer takes precedence over the controller.
					moveToNextCommand = m_commandCallbacks[m_currentBuffer]( cmd );
				}
				else if ( m_commandBufferController != null )
				{
					moveToNextCommand = m_commandBufferController.HandleCommand( cmd );
				}

				cmd = NextCommand( moveToNextCommand, cmd );
			}

			if ( m_activeCmdBuffer != null && m_activeCmdBuffer.GetActiveCommand() == null )
			{
				m_activeCmdBuffer.Clear();
				m_commandPool.Release( m_activeCmdBuffer );
				m_activeCmdBuffer = m_commandPool.GetEnd();
			}
		}

		public gtCommand GetActiveCommand()
		{
			if ( m_activeCmdBuffer == null )
				return null;

			return m_activeCmdBuffer.GetActiveCommand();
		}

		public gtCommand GetCommandBegunProcessing()
		{
			if ( m_lastCmdBegunProcessing == null )
				return null;

			return m_lastCmdBegunProcessing[m_commandPool.Count - 1];
		}

		public void MoveToNextCommand()
		{
			if ( m_activeCmdBuffer == null )
				return;

			m_activeCmdBuffer.MoveToNextCommand();
		}

		public bool HasActiveCommand()
		{
			if ( m_activeCmdBuffer == null )
				return false;

			return m_activeCmdBuffer.GetActiveCommand() != null;
		}

		protected override void OnAwake()
		{
			Destroy();
			Init();
		}

		private BlErrorCode LoadData( string resourceName, out List<object> commands )
		{
			commands = null;
			// Fails with kOutOfSpace before reading anything when no pool slot is free. The asset
			// bundle named commandlists is tried first and resourceFolder second.
			if ( m_commandPool == null ||
				 !m_commandPool.CanReserve() )
				 return BlErrorCode.kOutOfSpace;
			if ( string.IsNullOrEmpty( managerInfo.resourceFolder ) )
				return BlErrorCode.kBadData;

			// load buffer
			TextAsset textAsset = null;
			if ( gtGameManager.instance != null &&
				 StarAssetBundleManager.Instance != null )
			{
				textAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("commandlists", resourceName);
			}

			if ( textAsset == null )
			{
				gtFileManager.LoadTextFileFromResource( managerInfo.resourceFolder, resourceName, out textAsset );
			}

			if ( textAsset == null )
				return BlErrorCode.kBadData;

			// The JSON root must be an array, since the result is cast to List<object>.
			commands = ( List<object> )Json.Deserialize( textAsset.text );
			if ( commands == null )
				return BlErrorCode.kBadData;

			return BlErrorCode.kSuccess;
		}

		private gtCommand NextCommand( bool moveToNextCommand, gtCommand cmd )
		{
			gtCommand nextCmd = null;

			if ( moveToNextCommand )
				MoveToNextCommand();

			// if we're here, it means this command has been processed
			m_lastCmdBegunProcessing[m_currentBuffer] = cmd;
			nextCmd = GetActiveCommand();

			// check if next cmd is null, we should remove from active m_commandList
			if ( nextCmd == null )
			{
				// When a buffer runs out it is released and the pool's end buffer becomes active
				// again. With two buffers running, ending slot 1 leaves Count at 1, and slot 0
				// resumes from its own active command.
				m_commandPool.Release( m_activeCmdBuffer );
				m_commandCallbacks[m_currentBuffer] = null;

				m_currentBuffer = ( m_commandPool.Count - 1 );
				m_activeCmdBuffer = m_commandPool.GetEnd();

				nextCmd = GetActiveCommand();
			}

			return nextCmd;
		}
	}
}
