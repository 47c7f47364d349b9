// Stand-in for the CAD's .NET API: the enums that the program uses.
using System;

namespace Informatix.MGDS
{
	public enum Sys
	{
		IV_FILETYPE_TATIC = 1,
		IV_FILETYPE_DYNAMIC = 2,
	}

	public enum Style
	{
		IV_STY_MNEMONIC = 1,
	}

	[Flags]
	public enum ScanMode
	{
		IV_SCAN_PLA = 1,
		IV_SCAN_INS = 2,
	}

	public enum CurveMode
	{
		IV_CUR_ALL = 0,
	}
}
