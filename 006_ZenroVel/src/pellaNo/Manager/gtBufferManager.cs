/*
 * Keeps one primary load buffer, one serialization buffer and a pool of gtBuffer objects as static
 * state for the whole program. Either Create overload builds only the pieces that are still null,
 * so a second call keeps the first sizes. Destroy clears and drops all three, so a later Create
 * builds them again. The two fixed buffers go to one user at a time through getters that throw
 * when IsBusy is set. Pool buffers come from GetBufferFromPool, and FreeBuffer takes back both
 * kinds. Create must run before the busy checks and getters, which read the fields without a null
 * check.
 */
using pellaNo.IO;
using pellaNo.Collections;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	public static class gtBufferManager
	{
		private static gtBuffer primaryLoadBuffer = null;
		private static gtBuffer serializationBuffer = null;
		private static gtPool<gtBuffer> bufferPool = null;

		public static void Create( int primaryBufferSize = ( 1024 * 1024 * 2 ),
								   int serializationBufferSize = ( 1024 * 1024 ),
								   int bufferPoolSize = 3,
								   bool lockPBufferSize = true,
								   bool lockSBufferSize = false )
		{
			if ( primaryLoadBuffer == null )
				primaryLoadBuffer = new gtBuffer( primaryBufferSize, lockPBufferSize );

			if ( serializationBuffer == null )
				serializationBuffer = new gtBuffer( serializationBufferSize, lockSBufferSize );

			if ( bufferPool == null )
				bufferPool = new gtPool<gtBuffer>( bufferPoolSize );
		}

		/// <summary>
		/// Sizes here are multiplied by 1000 to get bytes, so a bufferSize of 2048.0 gives a
		/// 2,048,000-byte buffer. A negative size is replaced by 1024.0, giving 1,024,000 bytes. A
		/// locked primary size of 256.0 or less throws before anything is built.
		/// </summary>
		public static void Create( BufferInfo primaryLoadBufferInfo, BufferInfo serializationBufferInfo, int loadBufferCount )
		{
			// sanity check
			primaryLoadBufferInfo.bufferSize = primaryLoadBufferInfo.bufferSize < 0.0f ? 1024.0f : primaryLoadBufferInfo.bufferSize;
			serializationBufferInfo.bufferSize = serializationBufferInfo.bufferSize < 0.0f ? 1024.0f : serializationBufferInfo.bufferSize;

			// danger level: sea of red
			if ( primaryLoadBufferInfo.bufferSize <= 256.0f && primaryLoadBufferInfo.lockBufferSize )
			{
				// buffer size too small
				throw new gtException( "Primary buffer has a locked size and is smaller than 256kb", BlErrorCode.kOutOfMemory );
			}
			if ( serializationBufferInfo.bufferSize <= 256.0f && serializationBufferInfo.lockBufferSize )
			{
				// buffer size too small
			}

			// initialize basic buffers
			if ( primaryLoadBuffer == null )
				primaryLoadBuffer = new gtBuffer( ( int )( primaryLoadBufferInfo.bufferSize * 1000 ), primaryLoadBufferInfo.lockBufferSize );

			if ( serializationBuffer == null )
				serializationBuffer = new gtBuffer( ( int )( serializationBufferInfo.bufferSize * 1000 ), serializationBufferInfo.lockBufferSize );

			if ( bufferPool == null )
			{
				// A count of zero or below still yields a pool of one buffer.
				if ( loadBufferCount > 0 )
					bufferPool = new gtPool<gtBuffer>( loadBufferCount );
				else
					bufferPool = new gtPool<gtBuffer>( 1 );	// ensure at least one
			}
		}

		public static void Destroy()
		{
			if ( primaryLoadBuffer != null )
				primaryLoadBuffer.Clear();

			primaryLoadBuffer = null;
					
			if ( serializationBuffer != null )
				serializationBuffer.Clear();

			serializationBuffer = null;

			// loop and destroy all buffers in the pool
			if ( bufferPool != null )
			{
				bufferPool.ReleaseAll();
			}

			bufferPool = null;
		}

		public static bool IsPrimaryBufferBusy()
		{
			return primaryLoadBuffer.IsBusy;
		}
		public static gtBuffer GetPrimaryLoadBuffer()
		{
			if ( Debug.isDebugBuild && enableLogging)
			{
			}

			if ( primaryLoadBuffer.IsBusy )
				throw new gtException( "Primary load buffer busy. Make sure buffer was freed correctly", BlErrorCode.kBadOperation );

			primaryLoadBuffer.Lock();

			return primaryLoadBuffer;
		}

		public static bool IsSerializationBufferBusy()
		{
			return serializationBuffer.IsBusy;
		}
		public static gtBuffer GetSerializationBuffer()
		{
			if ( serializationBuffer.IsBusy )
				throw new gtException( "Serialization buffer busy. Make sure buffer was freed correctly", BlErrorCode.kBadOperation );

			serializationBuffer.Lock();
			// Unlike the primary buffer, the serialization buffer is cleared every time it is
			// handed out, so earlier contents never carry over.
			serializationBuffer.Clear();

			return serializationBuffer;
		}

		/// <summary>
		/// Counts pool buffers handed out by GetBufferFromPool minus those returned through
		/// FreeBuffer.
		/// </summary>
		private static int allocCount = 0;

		public static gtBuffer GetBufferFromPool()
		{
			// Returns null both before Create and when every pool slot is reserved, so callers
			// must check the result.
			if ( bufferPool == null ||
				 !bufferPool.CanReserve() )
				return null;
			
			allocCount ++;
			
			gtBuffer buffer = bufferPool.Reserve();
			
			if ( enableLogging )
			{
			}

			return buffer;
		}

		public static bool SanityCheck()
		{
			return primaryLoadBuffer != null &&
				   bufferPool != null;
		}

		public static void FreeBuffer( gtBuffer buffer )
		{
			if ( buffer == null )
				return;
			// A buffer with IsBusy set is left as it is: it is neither cleared nor returned to the
			// pool.
			if ( buffer.IsBusy )
				return;

			buffer.Clear();
			
			// Reference comparison: the two fixed buffers are cleared but stay with the manager,
			// and any other buffer goes back to the pool.
			if ( buffer != primaryLoadBuffer && 
				 buffer != serializationBuffer )
			{
				allocCount --;

				bufferPool.Release( buffer );
				
				if ( enableLogging )
				{
				}
			}
		}
		
		public static bool enableLogging = false;
	}
}
