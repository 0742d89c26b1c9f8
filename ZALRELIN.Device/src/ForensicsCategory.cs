/*
 * Platform flags; All is 63, which is 1+2+4+8+16+32, every flag set.
 */
using System;

namespace ZALRELIN.Device
{
	[Flags]
	public enum ForensicsCategory
	{
		All = 63,
		Unknown = 0,
		Android = 1,
		iOS = 2,
		Symbian = 4,
		Windows = 8,
		BlackBerry = 16,
		MTK = 32
	}
}
