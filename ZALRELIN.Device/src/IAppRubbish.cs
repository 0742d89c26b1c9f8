/*
 * Extends IAppItem with the app's junk files split into cache, cookie and temp lists, plus totals.
 */
namespace ZALRELIN.Device
{
    public interface IAppRubbish : IAppItem
    {
        long TotalSize
        {
            get;
        }
        int TotalCount
        {
            get;
        }
        IRubbishFileList CacheList
        {
            get;
        }
        IRubbishFileList CookieList
        {
            get;
        }
        IRubbishFileList TempList
        {
            get;
        }

        /// <summary>
        /// Both take AppRubbishType, so one call targets a single kind or All; the bool reports the
        /// outcome.
        /// </summary>
        bool Ignore(AppRubbishType type);
        bool CancelIgnore(AppRubbishType type);
    }
}
