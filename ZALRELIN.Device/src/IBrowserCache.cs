/*
 * Describes a browser cache entry by name, size, creation time and device path, with a list that
 * finds entries by name.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    public interface IBrowserCache
    {
        string Name
        {
            get;
        }
        long Size
        {
            get;
        }
        DateTime CreateTime
        {
            get;
        }
        string DevPath
        {
            get;
        }
    }

    public interface IBrowserCacheList : IList<IBrowserCache>
    {
        IBrowserCache FindByName(string name);
    }
}
