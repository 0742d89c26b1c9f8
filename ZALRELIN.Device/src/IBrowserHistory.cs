/*
 * Models browser history and cookie entries, with history tagged by a BrowserAppType. Each kind
 * has an IList that adds a lookup by URL.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 浏览器类型
    /// </summary>
    public enum BrowserAppType
    {
        /// <summary>
        /// The value an unset BrowserAppType reads as, being 0.
        /// </summary>
        Unknown = 0,
        Safari = 1
    }

    /// <summary>
    /// 浏览器Cookie
    /// </summary>
    public interface IBrowserCookie
    {
        string PageUrl
        {
            get;
            set;
        }
        string PageTitle
        {
            get;
            set;
        }
    }

    public interface IBrowserHistoryList : IList<IBrowserHistory>
    {
        /// <summary>
        /// History entries are found by page URL.
        /// </summary>
        IBrowserHistory Find(string url);
    }
    /// <summary>
    /// Cookies are looked up by their PageUrl.
    /// </summary>
    public interface IBrowserCookieList : IList<IBrowserCookie>
    {
        IBrowserCookie Find(string pageUrl);
    }

    /// <summary>
    /// 浏览器历史记录
    /// </summary>
    public interface IBrowserHistory
    {
        string PageName
        {
            get;
            set;
        }
        string Url
        {
            get;
            set;
        }
        /// <summary>
        /// Not nullable, unlike the optional dates on call and calendar records.
        /// </summary>
        DateTime Date
        {
            get;
            set;
        }
        BrowserAppType BrowserType
        {
            get;
            set;
        }
    }
}
