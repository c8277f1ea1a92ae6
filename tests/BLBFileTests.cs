using System;
using System.IO;
using BLBExtractor;
using Xunit;

namespace Security.Tests
{
	public class BLBFileTests
	{
		// Header, file IDs, 20-byte directory entries, shifts table, then the data of each entry.
		static string WriteArchive( string dir, params byte[][] entries )
		{
			string path = Path.Combine( dir, "sample.blb" );
			byte[] shifts = { 0, 1 };
			int count = entries.Length / 2;
			uint start = ( uint )( 16 + count * 24 + shifts.Length );
			using ( BinaryWriter w = new BinaryWriter( File.Create( path ) ) )
			{
				w.Write( new byte[] { ( byte )'@', ( byte )'I', 0, 2, 0, 0 } );
				w.Write( ( ushort )shifts.Length );
				w.Write( 0u );
				w.Write( ( uint )count );
				for ( int i = 0; i < count; i++ )
					w.Write( ( uint )i );
				for ( int i = 0; i < count; i++ )
				{
					byte[] e = entries[ 2 * i ], data = entries[ 2 * i + 1 ];
					w.Write( e[ 0 ] );	// type
					w.Write( e[ 1 ] );	// action
					w.Write( ( ushort )e[ 2 ] );	// shift index
					w.Write( 0u );
					w.Write( start );
					w.Write( ( uint )e[ 3 ] );	// file ID
					w.Write( ( uint )data.Length + e[ 4 ] );	// size, past the data by e[4]
					start += ( uint )data.Length;
				}
				w.Write( shifts );
				for ( int i = 0; i < count; i++ )
					w.Write( entries[ 2 * i + 1 ] );
			}
			return path;
		}

		[Fact]
		public void ExtractsEachEntryByTypeAndSkipsFakes()
		{
			string dir = Directory.CreateDirectory( Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() ) ).FullName;
			string archive = WriteArchive( dir,
				new byte[] { 0x2, 0x1, 0, 0x1A, 0 }, new byte[] { 1, 2, 3 },
				new byte[] { 0x7, 0x3, 1, 0x2B, 0 }, new byte[] { 1, 0x41, 0x81 },
				new byte[] { 0x8, 0x65, 0, 0x3C, 0 }, new byte[] { 9 },
				new byte[] { 0xA, 0x1, 7, 0x4D, 1 }, new byte[] { 5 } );

			var blb = new BLBFile { DefaultExtractDir = dir };
			BLBFileFormat result;
			// The archive is only read, so another reader holding it open read-only does not stop it.
			using ( new FileStream( archive, FileMode.Open, FileAccess.Read, FileShare.Read ) )
				result = blb.ReadFile( archive, true );

			Assert.Equal( 4u, result.header.dwNumber );
			string root = Path.Combine( dir, "sample_extracted" );
			Assert.Equal( new byte[] { 1, 2, 3 }, File.ReadAllBytes( Path.Combine( root, "Graphics", "1A" ) ) );
			// The sound's shift index picks 1 from the table: each byte is shifted left once.
			Assert.Equal( new byte[] { 2, 0x82, 2 }, File.ReadAllBytes( Path.Combine( root, "Sounds", "2B_compressed" ) ) );
			Assert.Empty( Directory.GetFiles( Path.Combine( root, "Music" ) ) );
			// An index past the table shifts by 255, which leaves zeros; the size past the data
			// leaves the rest zero too.
			Assert.Equal( new byte[] { 0, 0 }, File.ReadAllBytes( Path.Combine( root, "Videos", "4D.smk" ) ) );
		}

		[Fact]
		public void RefusesAFileWithoutTheSignature()
		{
			string path = Path.GetTempFileName();
			File.WriteAllBytes( path, new byte[] { ( byte )'@', ( byte )'I', 0, 3, 0, 0, 0, 0 } );
			var ex = Assert.Throws<ArgumentException>( () => new BLBFile().ReadFile( path, true ) );
			Assert.StartsWith( "Incorrect file format!", ex.Message );
		}
	}
}
