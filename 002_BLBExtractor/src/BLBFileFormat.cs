/*
 * Holds the parsed BLB sections in the order ReadFile reads them, plus enums mapping the raw bType
 * and bAction bytes to output folders and handling.
 */
using System;
using System.Runtime.InteropServices;

namespace BLBExtractor
{
	public struct BLBFileFormat
	{
		public BLBHeader header;

		public uint[] fileIDs;

		public BLBDirEntry[] dirEntries;

		public byte[] shifts;

		public struct BLBHeader
		{
			/// <summary>
			/// The four-character size applies only when marshalled; ReadFile stores the array it
			/// read as is.
			/// </summary>
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
			public char[] szID;

			public byte bID;

			public byte bUnknown;

			public UInt16 wDataSize;

			public UInt32 dwFileSize;

			public UInt32 dwNumber;
		}

		public struct BLBDirEntry
		{
			public byte bType;

			public byte bAction;

			public UInt16 wDataIndex;

			public UInt32 dwUnknown;

			public UInt32 dwStart;

			public UInt32 dwFileID;

			public UInt32 dwOutSize;
		}

		/// <summary>
		/// Values match the raw bAction byte.
		/// </summary>
		public enum BLBDirAction
		{
			None = 0x1,
			Compressed = 0x3,
			Fake = 0x65
		};

		public enum BLBDirType
		{
			GraphicFile = 0x2,
			SoundFile = 0x7,
			MusicFile = 0x8,
			VideoFile = 0xA
		};
	}
}
