/*
 * Loads file data into a caller's gtBuffer from a disk path, a TextAsset, Resources or a raw byte
 * array, and every route ends in the byte-array overload that outputs an SFileHeader. That
 * overload stages the bytes in gtBufferManager's primary load buffer and reads the header. It then
 * copies data without a recognised header as is, inflates ZLib-compressed data, or copies
 * header.fileSize bytes, and it rejects a mismatched version unless -1 was passed. Each return
 * after the primary buffer is taken passes it back to FreeBuffer. The text-file helpers only find
 * TextAssets, preferring an asset-bundle copy, and do no header processing.
 */
using System.IO;
using UnityEngine;
using pellaNo.Objects;
using pellaNo.IO;

namespace pellaNo.Manager
{
	public static class gtFileManager
	{
		public static readonly string kBlFileHeaderTag = "BLFF";
		public static readonly string kBlUnityFileHeaderTag = "BLUF";

		public const int kBlFileHeaderFlags_Compressed = 1 << 0;

		/// <summary>
		/// A missing file gives kFileNotFound and an empty one gives kEndOfFile, both before any
		/// buffer is taken.
		/// </summary>
		public static BlErrorCode LoadFile( string filePath, int dataCode, int version, gtBuffer buffer, bool ignoreError = false )
		{
			// check if file exists
			if ( !File.Exists( filePath ) )
				return BlErrorCode.kFileNotFound;

			byte[] data = File.ReadAllBytes( filePath );
			if ( data.Length < 1 )
				return BlErrorCode.kEndOfFile;

			return LoadFile( data, dataCode, version, buffer );
		}

		public static BlErrorCode LoadFile( TextAsset textAsset, int dataCode, int version, gtBuffer buffer )
		{
			TextAsset outputAsset = null;
			return LoadFile( textAsset, dataCode, version, buffer, out outputAsset );
		}
		public static BlErrorCode LoadFile( TextAsset textAsset, int dataCode, int version, gtBuffer buffer, out TextAsset output )
		{
			if ( textAsset == null )
			{
				output = null;
				return BlErrorCode.kEndOfFile;
			}

			// An asset-bundle asset with the same name replaces the one passed in. The !output
			// test uses Unity's object truth check, which is also false for a destroyed asset.
			output = AssetBundleManager.LoadFile<TextAsset>( textAsset.name );
			if( output == null )
			{
				output = textAsset;
			}

			if ( !output )
				return BlErrorCode.kEndOfFile;

			return LoadFile( output.bytes, dataCode, version, buffer );
		}

		public static BlErrorCode LoadFile( byte[] data, int dataCode, int version, gtBuffer buffer )
		{
			SFileHeader header;
			return LoadFile( data, dataCode, version, buffer, out header );
		}
		public static BlErrorCode LoadFile( byte[] data, int dataCode, int version, gtBuffer buffer, out SFileHeader header )
		{
			// Set first so the out parameter has a value on every early return.
			header = new SFileHeader();

			if ( data == null || data.Length < 1 )
				return BlErrorCode.kEndOfFile;

			// copy this into our temp loaded buffer
			gtBuffer primaryBuffer = gtBufferManager.GetPrimaryLoadBuffer();
			primaryBuffer.AppendData( data );
			BlErrorCode ec = BlErrorCode.kSuccess;
			// Unlock undoes the Lock from GetPrimaryLoadBuffer before the buffer is freed.
			if ( primaryBuffer.lastError != BlErrorCode.kSuccess )
			{
				ec = primaryBuffer.lastError;
				primaryBuffer.Unlock();
				gtBufferManager.FreeBuffer( primaryBuffer );
				return ec;
			}

			// start reading
			primaryBuffer.BeginRead();

			// peek what data we are dealing with
			ec = header.Read( primaryBuffer );

			// if not a valid file, assume the file is just binary file as is
			if ( ec == BlErrorCode.kNotBlFile )
			{
				// Data with no recognised header is copied whole, and the version check is
				// skipped.
				gtBuffer.CopyBuffer( primaryBuffer, buffer );
				primaryBuffer.EndRead();
				gtBufferManager.FreeBuffer( primaryBuffer );
				return BlErrorCode.kSuccess;
			}

			// check version if requested, return invalid if we are given a version but does not match with the version we read
			if ( version != -1 )
			{
				if ( header.version != version )
				{
					primaryBuffer.EndRead();
					gtBufferManager.FreeBuffer( primaryBuffer );
					return BlErrorCode.kBadVersion;
				}
			}

			// valid file, check if file is compressed
			if ( gtHelpers.GetBitState( header.fileFlag, kBlFileHeaderFlags_Compressed ) )
			{
				byte[] blBuffer = blCompression.Uncompress( primaryBuffer, header.fileSize, ECompressionType.ZLib );
				if ( blBuffer != null )
				{
					buffer.EnsureCapacity( blBuffer.Length );
					buffer.AppendData( blBuffer, 0, blBuffer.Length );
				}
			}
			else
			{
				// no compression used, make sure buffer is has room to hold original file
				buffer.EnsureCapacity( header.fileSize );
				ec = gtBuffer.CopyBuffer( primaryBuffer, buffer, header.fileSize );
				if ( ec != BlErrorCode.kSuccess )
				{
					primaryBuffer.EndRead();
					gtBufferManager.FreeBuffer( primaryBuffer );
					return ec;
				}
			}

			// Clean up and return
			primaryBuffer.EndRead();
			gtBufferManager.FreeBuffer( primaryBuffer );

			// file loaded!
			return BlErrorCode.kSuccess;
		}

		public static BlErrorCode LoadFileFromResource( string directory, string fileName, int dataCode, int version, gtBuffer buffer, bool ignoreErrorOutput = false )
		{
			TextAsset textAsset = null;
			return LoadFileFromResource( directory, fileName, dataCode, version, buffer, out textAsset, ignoreErrorOutput );
		}
		public static BlErrorCode LoadFileFromResource( string directory, string fileName, int dataCode, int version, gtBuffer buffer, out TextAsset textAsset, bool ignoreErrorOutput = false )
		{
			textAsset = null;

			// A null directory uses fileName alone; otherwise Data and levels give Data/levels.
			// The bytes go straight to the byte-array overload, so no asset-bundle copy is looked
			// up here.
			string assetDir = null;
			if ( directory != null )
				assetDir = directory + "/" + fileName;
			else
				assetDir = fileName;

			if ( textAsset == null )
				textAsset = ( TextAsset )Resources.Load( assetDir, typeof( TextAsset ) );

			if ( textAsset == null )
			{
				if ( ignoreErrorOutput )
				{
					return BlErrorCode.kFileNotFound;
				}
				else
				{
					return BlErrorCode.kFileNotFound;
				}
			}

			return LoadFile( textAsset.bytes, dataCode, version, buffer );
		}

		public static BlErrorCode LoadTextFileFromResource( string directory, string fileName, out TextAsset textAsset )
		{
			string assetDir = null;
			if ( directory != null )
				assetDir = directory + "/" + fileName;
			else
				assetDir = fileName;

			// The bundle is searched by bare file name, while StarResources gets the
			// directory-qualified path.
			textAsset = AssetBundleManager.LoadFile<TextAsset>( fileName );

			if( textAsset == null )
			{
				textAsset = StarResources.Load<TextAsset>( assetDir );
			}

			if ( textAsset == null )
			{
				return BlErrorCode.kFileNotFound;
			}

			return BlErrorCode.kSuccess;
		}

		public static BlErrorCode LoadAllTextFilesFromResource( string directory, out TextAsset[] textAssets )
		{
			textAssets = Resources.LoadAll<TextAsset>( directory );
			if ( textAssets == null ) 
			{
				return BlErrorCode.kFileNotFound;
			}
			else
			{
				// Each asset found in Resources is swapped for a bundle asset of the same name
				// when one exists.
				for( int i = 0; i < textAssets.Length; ++i )
				{
					TextAsset abAsset = AssetBundleManager.LoadFile<TextAsset>( textAssets[i].name );
					if( abAsset != null )
					{
						textAssets[i] = abAsset; 
					}
				}
			}
			
			return BlErrorCode.kSuccess;
		}
	}
}
