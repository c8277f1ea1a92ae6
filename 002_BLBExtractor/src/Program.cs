/*
 * Console entry point: takes an archive path and an optional output directory, shows usage for no
 * arguments or a help switch, extracts through BLBFile.ReadFile and reports the destination. Every
 * path, including any exception caught below, waits for a key before exiting.
 */
using System;
using System.IO;

namespace BLBExtractor
{
	class Program
	{
		static void Main( string[] args )
		{
			Console.WriteLine( "DreamWorks BLB Extractor 0.1" );
			Console.WriteLine( "Written by Zalnorex" );
			Console.WriteLine( "http://www.zalnorex.example" );
			Console.WriteLine();

			try
			{
				if ( args.Length < 1 )
				{
					Help();
					Console.ReadKey( true );
					return;
				}

				if ( args[ 0 ] == "/?" || args[ 0 ] == "help" || args[ 0 ] == "/help" )
				{
					Help();
					Console.ReadKey( true );
					return;
				}

				if ( !File.Exists( args[ 0 ] ) )
				{
					Console.ForegroundColor = ConsoleColor.Red;
					Console.WriteLine( "The input file doesn't exist!" );
					Console.ReadKey( true );
					return;
				}

				BLBFile reader = new BLBFile();

				if ( args.Length > 1 )
					reader.DefaultExtractDir = args[ 1 ];
				else
					reader.DefaultExtractDir = Directory.GetParent( args[ 0 ] ).FullName;

				Console.ForegroundColor = ConsoleColor.Yellow;
				reader.ReadFile( args[ 0 ], true );
				Console.WriteLine();
				// Built the same way as the folder name in ReadFile, so the two must change
				// together.
				string folderName = Path.GetFileNameWithoutExtension( args[ 0 ] ) + "_extracted";
				Console.ForegroundColor = ConsoleColor.Green;
				Console.WriteLine( "Extracted to '{0}'!", Path.Combine( reader.DefaultExtractDir, folderName ) );
				Console.ReadKey( true );
			}
			catch ( Exception ex )
			{
				Console.ForegroundColor = ConsoleColor.Red;
				Console.WriteLine( "ERROR: " + ex.Message );
				Console.ReadKey( true );
			}
		}

		static void Help()
		{
			Console.WriteLine( "BLBExtractor.exe <input file> [output directory]" );
		}
	}
}
