/*
 * Parses a BLB archive in one forward pass and can write its entries out as separate files.
 * ReadFile checks a four-character signature, then reads a 16-byte header, dwNumber file IDs,
 * dwNumber 20-byte directory entries and wDataSize shift bytes into the BLBFileFormat it returns.
 * When extracting, it seeks to each entry's start, shifts every byte left by that entry's shift
 * value and saves the result under DefaultExtractDir in a folder picked by entry type, so that
 * field must be set before the call.
 */
using System;
using System.Linq;
using System.IO;

namespace BLBExtractor
{
	public class BLBFile
	{
		/// <summary>
		/// Expected first four characters, compared one by one in ReadFile.
		/// </summary>
		private readonly char[] FileSignature = new char[ 4 ] { '@', 'I', '\0', '\x0002' };

		//Directory to put extracted files in
		public string DefaultExtractDir = "C://";

		public BLBFile()
		{
		}

		/// <summary>
		/// Read .BLB file
		/// </summary>
		/// <param name="inputFile">Path to BLB file</param>
		/// <param name="extractFiles">Extract Files from BLB file</param>
		/// <returns>file structure</returns>
		/// <exception cref="System.IO.FileNotFoundException">File doesn't exist</exception>
		/// <exception cref="System.ArgumentException">Incorrect file format</exception>
		public BLBFileFormat ReadFile( string inputFile, bool extractFiles )
		{
			BLBFileFormat result = new BLBFileFormat();

			using ( BinaryReader reader = new BinaryReader( File.OpenRead( inputFile ) ) )
			{
				/* HEADER */
				Console.WriteLine( "Reading HEADER 1/5 >" );
				// ReadChars returns fewer than four characters when the stream ends early, so a
				// short file fails the length check instead of indexing past the array.
				char[] fileSignatureInFile = reader.ReadChars( 4 );
				if ( fileSignatureInFile == null || fileSignatureInFile.Length < 4 )
					throw new ArgumentException( "Incorrect file format! It's doesn't look like DreamWorks BLB file!" );
				for ( int i = 0; i < 4; i++ )
					if ( fileSignatureInFile[ i ] != FileSignature[ i ] )
						throw new ArgumentException( "Incorrect file format! It's doesn't look like DreamWorks BLB file!" );
				result.header.szID = fileSignatureInFile;
				result.header.bID = reader.ReadByte();
				result.header.bUnknown = reader.ReadByte();
				// wDataSize sets how many shift bytes follow the directory table; dwNumber sets
				// both the ID count and the entry count.
				result.header.wDataSize = reader.ReadUInt16();
				result.header.dwFileSize = reader.ReadUInt32();
				result.header.dwNumber = reader.ReadUInt32();

				Console.WriteLine( "\tFound {0} directories!", result.header.dwNumber );


				/* FILE IDS */
				Console.WriteLine( "Reading FILE IDs 2/5 >" );
				result.fileIDs = new uint[ result.header.dwNumber ];
				for ( int i = 0; i < result.header.dwNumber; i++ )
				{
					result.fileIDs[ i ] = reader.ReadUInt32();
				}

				/* DIRECTORIES */
				Console.WriteLine( "Reading DIRECTORIES 3/5 >" );
				result.dirEntries = new BLBFileFormat.BLBDirEntry[ result.header.dwNumber ];
				// Each entry is 20 bytes, read in field order.
				for ( int i = 0; i < result.header.dwNumber; i++ )
				{
					result.dirEntries[ i ].bType = reader.ReadByte();
					result.dirEntries[ i ].bAction = reader.ReadByte();
					result.dirEntries[ i ].wDataIndex = reader.ReadUInt16();
					result.dirEntries[ i ].dwUnknown = reader.ReadUInt32();
					result.dirEntries[ i ].dwStart = reader.ReadUInt32();
					result.dirEntries[ i ].dwFileID = reader.ReadUInt32();
					result.dirEntries[ i ].dwOutSize = reader.ReadUInt32();
				}

				/* SHIFTS */
				Console.WriteLine( "Reading SHIFTS LIST 4/5 >" );
				result.shifts = new byte[ result.header.wDataSize ];
				for ( int i = 0; i < result.header.wDataSize; i++ )
				{
					result.shifts[i] = reader.ReadByte();
				}

				/* EXTRACT */
				Console.WriteLine( "Extracting files 5/5 >" );
				// Without extraction the method returns straight after parsing.
				if ( extractFiles )
				{
					for ( int i = 0; i < result.dirEntries.Length; i++ )
					{
						var dir = result.dirEntries[ i ];
						if ( i > 0 )
						{
							// Share of entries already handled, e.g. entry 5 of 20 prints 25;
							// moving the cursor up lets the next value overwrite this line.
							Console.WriteLine( "\t{0:#00}%", decimal.Divide( i, result.dirEntries.Length ) * 100 );
							Console.CursorTop--;
						}

						//Read encrypted file
						reader.BaseStream.Seek( dir.dwStart, SeekOrigin.Begin );
						// Near the end of the stream ReadBytes returns fewer bytes; the loop below
						// then stops early and the rest of decrypted stays zero, so the file still
						// gets dwOutSize bytes.
						byte[] encrypted = reader.ReadBytes( ( int )dir.dwOutSize );

						//Decrypt file
						byte[] decrypted = new byte[ dir.dwOutSize ];
						for ( int j = 0; j < dir.dwOutSize; j++ )
						{
							byte shift;
							// An index past the shift table falls back to 255. Shifts on the
							// int-promoted byte use only the low five bits, so 255 acts as 31 and
							// every output byte becomes 0; a shift of 1 turns 0x81 into 0x02.
							if ( dir.wDataIndex >= result.shifts.Length )
								shift = 255;
							else
								shift = result.shifts[ dir.wDataIndex ];

							if ( j >= encrypted.Length )
								break;
							decrypted[ j ] = ( byte )( encrypted[ j ] << shift );
						}

						//Save file
						string fileType, fileExt;
						// Type values outside the enum, such as 5, go to the Other folder with no
						// extension.
						switch ( ( BLBFileFormat.BLBDirType )dir.bType )
						{
							case BLBFileFormat.BLBDirType.GraphicFile:
								fileType = "Graphics";
								fileExt = "";
								break;
							case BLBFileFormat.BLBDirType.SoundFile:
								fileType = "Sounds";
								fileExt = "";
								break;
							case BLBFileFormat.BLBDirType.MusicFile:
								fileType = "Music";
								fileExt = "";
								break;
							case BLBFileFormat.BLBDirType.VideoFile:
								fileType = "Videos";
								fileExt = ".smk";
								break;
							default:
								fileType = "Other";
								fileExt = "";
								break;
						}

						var dirName = Path.GetFileNameWithoutExtension( inputFile ) + "_extracted";
						var parentDir = Path.Combine( dirName, fileType );
						var fullParentDir = Path.Combine( DefaultExtractDir, parentDir );
						if ( !Directory.Exists( fullParentDir ) )
							Directory.CreateDirectory( fullParentDir );

						switch ( ( BLBFileFormat.BLBDirAction )dir.bAction )
						{
							case BLBFileFormat.BLBDirAction.None:
							case BLBFileFormat.BLBDirAction.Compressed:
								break;
							case BLBFileFormat.BLBDirAction.Fake:
								Console.WriteLine( "#{0}, Fake file not extracted!", dir.dwFileID.ToString( "X" ) );
								continue;
							default:
								// An unknown action only logs; the entry is still written below,
								// without a tag.
								Console.WriteLine( "#{0}, Unknown directory action!", dir.dwFileID.ToString( "X" ) );
								break;
						}

						// Fake entries never reach this point because of the continue above.
						if ( dir.bAction != ( byte )BLBFileFormat.BLBDirAction.Fake )
						{
							string compressedTag = "";
							if ( dir.bAction == ( byte )BLBFileFormat.BLBDirAction.Compressed )
								compressedTag = "_compressed";

							// ID 0x1A2B, action Compressed and type VideoFile give
							// 1A2B_compressed.smk in Videos; entries sharing an ID and type
							// overwrite each other.
							string filePath = string.Format( "{0}{1}{2}", Path.Combine( fullParentDir, dir.dwFileID.ToString( "X" ) ), compressedTag, fileExt );
							using ( StreamWriter writer = new StreamWriter( filePath ) )
								writer.BaseStream.Write( decrypted, 0, decrypted.Length );
						}
					}
				}
			}

			return result;
		}

	}
}
