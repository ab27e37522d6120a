using UnityEngine;
using System;
using System.IO;
using System.Text;



#pragma warning disable 1591


namespace pellaNo
{
    /// <summary>
    /// Internal structure used to read/write blData files
    /// </summary>
    public class gtBuffer
    {

        public BlErrorCode lastError;

        private byte[] bufferData;
        private int bufferSize;
        private int bufferCapacity;
        private int currentIndex;
        private EBufferState bufferState;
        private string fileName;
        private bool isLockedSize;
        private bool isBusy;

        /// The string table for the blData file associated with this blBuffer
        private gtStringTable stringTable;

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        public gtStringTable StringTable
        {
            get { return stringTable; }
            set { stringTable = value; }
        }
		
        /// Constructors
        public gtBuffer()
        {
            bufferData = null;
            bufferCapacity = 0;
            bufferSize = 0;
            currentIndex = 0;
            bufferState = EBufferState.kClosed;
        }
        public gtBuffer(byte[] data)
        {
            bufferData = data;
            bufferCapacity = data.Length;
            bufferSize = data.Length;
            currentIndex = 0;
            bufferState = EBufferState.kClosed;
        }

        public gtBuffer(int capacity, bool lockedSize = false)
        {
			#if UNITY_WEBGL
			// Workaround for Unity 5.3 bug. 
			// Reserving an old size on WebGL when uncompressing will result in intermittent crashing.
			if (gtHelpers.GetIs2xDevice())
			{
				capacity *= 2;
			}
#endif
            bufferData = new byte[(capacity < 1) ? 1 : capacity];
            bufferCapacity = (capacity < 1) ? 1 : capacity;
            bufferSize = 0;
            currentIndex = 0;
            bufferState = EBufferState.kClosed;
            isLockedSize = lockedSize;
        }

        public byte[] Data
        {
            get { return bufferData; }
        }
        public int Size
        {
            get { return bufferSize; }
        }
        public int Index
        {
            get { return currentIndex; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

#region STATIC_UTILITY_FUNCTIONS


        /// <summary>
        /// Native's safe memory copy function
        /// </summary>
        public static void MemoryCopy(Array src, int srcOffset, Array dst, int dstOffset, int size)
        {
            Buffer.BlockCopy(src, srcOffset, dst, dstOffset, size);
        }

        /// <summary>
        /// Copies data from the src blBuffer to the dest blBuffer using the specified size
        /// </summary>
        public static BlErrorCode CopyBuffer(gtBuffer src, gtBuffer dst, int size = 0)
        {
            int srcOffset = src.currentIndex;
            if (size < 1)
            {
                size = src.bufferSize;
                srcOffset = 0;
            }
            if (srcOffset + size > src.bufferSize)
            {
                return BlErrorCode.kEndOfFile;
            }
            dst.AppendData(src.bufferData, srcOffset, size);
            return BlErrorCode.kSuccess;
        }

        public static int ReadInt(byte[] data, int index)
        {
            return BitConverter.ToInt32(data, index);
        }

        public static bool ReadBlBool(byte[] data, int index)
        {
            bool value = false;
            int blValue = BitConverter.ToInt32(data, index);
            if (blValue != 0)
            {
                value = true;
            }
            return value;
        }

        public static float ReadFloat(byte[] data, int index)
        {
            return BitConverter.ToSingle(data, index);
        }

        public static Color ReadBlColour(byte[] data, int index)
        {
            uint colour = BitConverter.ToUInt32(data, index);
            return gtHelpers.blColourToUnityColour(colour);
        }

#endregion

#region INIT_AND_CLOSE_METHODS

        /// <summary>
        /// Initialise a gtBuffer with the specified size
        /// </summary>
        public void Init(int size)
        {
            if (bufferData != null)
            {
                return;
            }
            bufferData = new byte[size];
            bufferCapacity = size;
        }

        public BlErrorCode EnsureCapacity(int newSize)
        {
            if (bufferCapacity >= newSize)
            {
                return BlErrorCode.kSuccess;
            }
            if (isLockedSize)
            {
                return BlErrorCode.kOutOfSpace;
            }

            int allocateSize = newSize;
            byte[] newData = new byte[allocateSize];
            
            if (bufferData != null)
            {
                MemoryCopy(bufferData, 0, newData, 0, bufferCapacity);
            }
            bufferData = newData;
            bufferCapacity = allocateSize;

            return BlErrorCode.kSuccess;
        }

		/// <summary>
		/// Clears data.
		/// </summary>
		/// <param name="size">Size.</param>
		public void ClearData(int size)
		{
			int newSize = bufferSize - size;
			if ( newSize < 1 )
			{
				this.Clear();
				return;
			}
						
			byte[] newBuffer = new byte[newSize];
			MemoryCopy( this.bufferData, 0, newBuffer, 0, newBuffer.Length );
			
			this.Clear();
			AppendData( newBuffer );
		}

        /// <summary>
        /// Clears the entire data in the buffer.
        /// </summary>
        public void Clear()
        {
            if (bufferData != null)
            {
                Array.Clear(bufferData, 0, bufferCapacity);
            }
            bufferSize = 0;
            currentIndex = 0;
            bufferState = EBufferState.kClosed;
            stringTable = null;
            lastError = BlErrorCode.kSuccess;
        }

        /// <summary>
        /// Unlock this instance.
        /// </summary>
        public void Unlock()
        {
            isBusy = false;
        }

        /// <summary>
        /// Lock this instance.
        /// </summary>
        public void Lock()
        {
            isBusy = true;
        }

        #endregion

#region WRITE_DATA_METHODS


        /// <summary>
        /// Appends the buffer.
        /// </summary>
        public void AppendBuffer(gtBuffer source)
        {
            AppendData(source.Data, 0, source.Size);
        }

        /// <summary>
        /// Appends the data.
        /// </summary>
        public void AppendData(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            AppendData(data, 0, data.Length);
        }

        /// <summary>
        /// Appends the data.
        /// </summary>
        public void AppendData(byte[] data, int size)
        {
            AppendData(data, 0, size);
        }

        /// <summary>
        /// Appends the data.
        /// </summary>
        public void AppendData(byte[] data, int startIndex, int size)
        {
            if (data == null || size <= 0)
            {
                return;
            }
            BlErrorCode err = EnsureCapacity(bufferSize + size);
            if (err != BlErrorCode.kSuccess)
            {
                lastError = err;
                return;
            }

            MemoryCopy(data, startIndex, bufferData, bufferSize, size);
            bufferSize += size;
        }
        public void AppendData(byte[] data, int startIndex, int destIndex, int size)
        {
            if (data == null || size <= 0)
            {
                return;
            }
            BlErrorCode err = EnsureCapacity(Math.Max(bufferSize, destIndex + size));
            if (err != BlErrorCode.kSuccess)
            {
                lastError = err;
                return;
            }

            MemoryCopy(data, startIndex, bufferData, destIndex, size);
            bufferSize = Math.Max(bufferSize, destIndex + size);
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(Int32 value)
        {
            byte[] binValue = BitConverter.GetBytes(value);
            this.AppendData(binValue);
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(UInt32 value)
        {
            byte[] binValue = BitConverter.GetBytes(value);
            AppendData(binValue);
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(double value)
        {
            byte[] binValue = BitConverter.GetBytes(value);
            AppendData(binValue);
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(float value)
        {
            byte[] binValue = BitConverter.GetBytes(value);
            AppendData(binValue);
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(bool value, bool useBlBool = true)
        {
            byte[] binValue = null;
            if (useBlBool)
            {
                binValue = BitConverter.GetBytes(value ? 1 : 0);
            }
            else
            {
                // just store the bool by itself (it takes 1 byte)
                binValue = BitConverter.GetBytes(value);
            }
            AppendData(binValue);
        }

        public void AppendValue(string value, int requiredSize = -1)
        {
            if (value == null) {
                if (requiredSize != -1) {
                    AppendValue(new string(new char[requiredSize]), -1);
                }
                return;
            }

            if (requiredSize != -1 && value.Length < requiredSize)
            {
                int length = value.Length;
                for (int i = length; i < requiredSize; ++i)
                {
                    value += '\0';
                }
            }

            // values are stored in Ascii NOT in Unicode format
            Encoding ascii = Encoding.ASCII;
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeValue = unicode.GetBytes(value);
            byte[] asciiValue = Encoding.Convert(unicode, ascii, unicodeValue);
            AppendData(asciiValue);
        }

        public void AppendValue(Color value, bool useBlColour = true)
        {
            if (useBlColour)
            {
                EnsureCapacity(bufferSize + 4);
                byte[] data = BitConverter.GetBytes(gtHelpers.UnityColourToBlColour(value));
                AppendData(data);
            }
            else
            {
                EnsureCapacity(bufferSize + 16);
                AppendData(BitConverter.GetBytes(value.r));
                AppendData(BitConverter.GetBytes(value.g));
                AppendData(BitConverter.GetBytes(value.b));
                AppendData(BitConverter.GetBytes(value.a));
            }
        }

        public void AppendValue(Vector2 value)
        {
            EnsureCapacity(bufferSize + 8);
            AppendData(BitConverter.GetBytes(value.x));
            AppendData(BitConverter.GetBytes(value.y));
        }

        /// <summary>
        /// Appends the value.
        /// </summary>
        public void AppendValue(char[] value)
        {
            Encoding ascii = Encoding.ASCII;
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeValue = unicode.GetBytes(value);
            byte[] asciiValue = Encoding.Convert(unicode, ascii, unicodeValue);
            AppendData(asciiValue);
        }

        /// <summary>
		/// Append a single character. [Used for padding the data.]
		/// </summary>
		public void AppendValue(char value)
		{
			byte[] data = BitConverter.GetBytes( value );
			AppendData( data );
		}
		

        #endregion

#region READ_DATA_METHODS


        /// <summary>
        /// This method initialises the blBuffer for reading with the designated start index. 
        /// This allows you to read portions of a blBuffer without copying data. 
        /// EndRead() should be called after reading to ensure no error occured
        /// </summary>
        public void BeginRead(int startIndex)
        {
            if (bufferState == EBufferState.kRead)
            {
                return;
            }
            currentIndex = startIndex;
            bufferState = EBufferState.kRead;
        }
        /// <summary>
        /// This method initialises the blBuffer for reading. EndRead() should be called 
        /// after reading to ensure no error occured
        /// </summary>
        public void BeginRead()
        {
            BeginRead(0);
        }
        /// <summary>
        /// Called once the blBuffer has been read. Resets all internal states and
        /// returns an error code if any operation occurred that caused the state stream
        /// to become corrupt
        /// </summary>
        public BlErrorCode EndRead()
        {
            BlErrorCode lastErr = this.lastError;
            this.lastError = BlErrorCode.kSuccess;
            currentIndex = 0;
            bufferState = EBufferState.kClosed;
            Unlock( );
            return lastErr;
        }
        /// <summary>
        /// Moves read index by amount skipped.
        /// </summary>
        public void Increment(int amount)
        {
            if (CanRead(amount))
            {
                MoveReadCursor(amount);
            }
        }

        public virtual string ReadUnityString()
        {
            int length = ReadInt32();
            byte[] data = ReadBytes(length);
            return data == null ? null : System.Text.Encoding.UTF8.GetString(data);
        }

		public virtual string ReadString( int size )
		{
            if (!CanRead(size))
            {
                return null;
            }

            byte[] data = new byte[size];

            MemoryCopy(bufferData, currentIndex, data, 0, size);

            Int32 unicodeDataLen = size << 1;
            byte[] unicodeData = new byte[unicodeDataLen];
            char[] cData = new char[size];
            unicodeData = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, data);

            MemoryCopy(unicodeData, 0, cData, 0, unicodeDataLen);

            MoveReadCursor(size);

            return new string(cData);
        }
		
        public virtual char[] ReadCharArray( int size )
        {
            if( !CanRead(size) )
            {
                return null;
            }
            
            byte[] data = new byte[size];
            
            MemoryCopy( bufferData, currentIndex, data, 0, size );
            
            Int32 unicodeDataLen = size << 1;
            byte[] unicodeData = new byte[unicodeDataLen];
            char[] cData = new char[size];
            unicodeData = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, data);

            MemoryCopy( unicodeData, 0, cData, 0, unicodeDataLen);
            
            MoveReadCursor( size );

            return cData;
        }

        public string GetStringFromTable()
        {
            if (stringTable == null)
            {
                return null;
            }
            int index = ReadInt32();
            return stringTable.RemapString(index);
        }

        public virtual Int16 ReadInt16()
        {
            if( !CanRead(2) )
            {
                return 0;
            }
            Int16 retVal = BitConverter.ToInt16(bufferData, currentIndex);
            MoveReadCursor( 2 );
            return retVal;
        }

        public virtual Int32 ReadInt32()
        {
            if( !CanRead(4) )
            {
                return 0;
            }
            Int32 retVal = BitConverter.ToInt32(bufferData, currentIndex);
            MoveReadCursor( 4 );
            return retVal;
        }

        public virtual Int64 ReadInt64()
        {
            if( !CanRead(8) )
            {
                return 0;
            }
            Int64 retVal = BitConverter.ToInt64(bufferData, currentIndex);
            MoveReadCursor( 8 );
            return retVal;
        }

        public virtual UInt16 ReadUInt16()
        {
            if( !CanRead(2) )
            {
                return 0;
            }
            UInt16 retVal = BitConverter.ToUInt16(bufferData, currentIndex);
            MoveReadCursor( 2 );
            return retVal;
        }

        public virtual UInt32 ReadUInt32()
        {
            if( !CanRead(4) )
            {
                return 0;
            }
            UInt32 retVal = BitConverter.ToUInt32(bufferData, currentIndex);
            MoveReadCursor( 4 );
            return retVal;
        }

        public virtual UInt64 ReadUInt64()
        {
            if( !CanRead(8) )
            {
                return 0;
            }
            UInt64 retVal = BitConverter.ToUInt64(bufferData, currentIndex);
            MoveReadCursor( 8 );
            return retVal;
        }

        public virtual float ReadFloat()
        {
            if( !CanRead(4) )
            {
                return 0f;
            }
            float retVal = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( 4 );
            return retVal;
        }

        public virtual double ReadDouble()
        {
            if( !CanRead(8) )
            {
                return 0;
            }
            double retVal = BitConverter.ToDouble(bufferData, currentIndex);
            MoveReadCursor( 8 );
            return retVal;
        }

        public virtual bool ReadBlBool()
        {
            if( !CanRead(4) )
            {
                return false;
            }
			
            bool retVal = false;
            int intVal = BitConverter.ToInt32(bufferData, currentIndex);
            MoveReadCursor( 4 );
			
            if ( intVal != 0)
            {
                retVal = true;
            }
			
            return retVal;
        }

        public virtual bool ReadBool()
        {
            if( !CanRead(1) )
            {
                return false;
            }
            bool retVal = BitConverter.ToBoolean(bufferData, currentIndex);
            MoveReadCursor( 1 );
            return retVal;
        }

        public virtual byte[] ReadBytes( int size )
        {
            if( !CanRead(size) )
            {
                return null;
            }
            byte[] retVal = new byte[size];
            MemoryCopy( bufferData, currentIndex, retVal, 0, size );
            MoveReadCursor( size );
            return retVal;
        }

        public virtual byte ReadByte()
        {
            if( !CanRead(1) )
            {
                return 0;
            }
            byte retVal = bufferData[currentIndex];
            MoveReadCursor( 1 );
            return retVal;
        }

        public MemoryStream ReadToMemoryStream( int size )
        {
            if( !CanRead(size) )
            {
                return null;
            }
            //return data without copying
            //need to be careful with this as non copied data exists in blBuffer
            //and will be overwritten
            MemoryStream retVal = new MemoryStream(bufferData, currentIndex, size);
            MoveReadCursor( size );
            return retVal;
        }

        public virtual Vector2 ReadVector2()
        {
            if( !CanRead(sizeof(float)*2) )
            {
                return Vector2.zero;
            }

            Vector2 retVal = new Vector2();
            retVal.x = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.y = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            return retVal;
        }
		
        public virtual Vector3 ReadVector3()
        {
            if( !CanRead(sizeof(float)*3) )
            {
                return Vector3.zero;
            }

            Vector3 retVal = new Vector3();
            retVal.x = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.y = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.z = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            return retVal;
        }

        public virtual Color ReadColour()
        {
            if( !CanRead(sizeof(float)*4) )
            {
                return Color.white;
            }

            Color retVal = new Color();
            retVal.r = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.g = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.b = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            retVal.a = BitConverter.ToSingle(bufferData, currentIndex);
            MoveReadCursor( sizeof(float) );
            return retVal;
        }

        public virtual Color ReadBlColour()
        {
            if( !CanRead(4) )
            {
                return Color.white;
            }

            uint colour = ReadUInt32();
            return gtHelpers.blColourToUnityColour(colour);
        }

        public virtual pellaNo.Utilities.Matrix2x3 ReadMatrix2x3()
        {
            if( !CanRead(sizeof(float)*6) )
            {
                return pellaNo.Utilities.Matrix2x3.identity;
            }
            
            return new pellaNo.Utilities.Matrix2x3()
            {
                Cx = ReadVector2(),
                Cy = ReadVector2(),
                Cw = ReadVector2()
            };
        }

#endregion



#region PRIVATE_U_S_E_R_S___B_E_W_A_R_E_!

        /// <summary>
        /// Private method. Increment read index.
        /// </summary>
        private void MoveReadCursor(int size)
        {
            currentIndex += size;
        }
        /// <summary>
        /// Private method. Determines if it is safe to continue reading from the blBuffer
        /// returns false and sets the appropriate error codes if not
        /// </summary>
        private bool CanRead(int size)
        {
            if (lastError != BlErrorCode.kSuccess)
            {
                return false; // We should never fail silently
            }
            if (bufferState != EBufferState.kRead)
            {
                lastError = BlErrorCode.kBadOperation;
                return false;
            }
            if (size < 0)
            {
                lastError = BlErrorCode.kIndexOutOfBounds;
                return false;
            }
            if (currentIndex + size > bufferSize)
            {
                lastError = BlErrorCode.kEndOfFile;
                return false;
            }
            return true; // Safe to read
        }
		
        #endregion



        //gtBuffer provides a very straightforward API for reading and writing
        //to an incremental byte buffer.
        //Reading has to be started by calling BeginRead and finished with EndRead.
        private enum EBufferState
        {
            kRead,
            kWirte,
            kClosed
        }
		
    }
}


#pragma warning restore 1591
