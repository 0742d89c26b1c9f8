/*
 * Base record whose Clone makes a shallow memberwise copy.
 */
using System;

namespace ZALRELIN.Device
{
	public class DataRecord : ICloneable
	{
		public DataRecord()
		{
		}

		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
