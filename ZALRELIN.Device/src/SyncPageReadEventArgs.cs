/*
 * Delivers one page of items read during a sync, together with the page's index, the page count,
 * the page size and the overall total.
 */
namespace ZALRELIN.Device
{
    using System;
    using System.Collections;

    public class SyncPageReadEventArgs : EventArgs
    {
        private int pageIndex;
        private int pageCount;
        private int pageSize;
        private int total;
        private ICollection items;

        public SyncPageReadEventArgs(int pageIndex, int pageCount, int pageSize, int total, ICollection items)
        {
            this.pageIndex = pageIndex;
            this.pageCount = pageCount;
            this.pageSize = pageSize;
            this.total = total;
            this.items = items;
        }

        public int PageCount
        {
            get
            {
                return this.pageCount;
            }
        }

        public int PageIndex
        {
            get
            {
                return this.pageIndex;
            }
        }

        public int PageSize
        {
            get
            {
                return this.pageSize;
            }
        }

        public int Total
        {
            get
            {
                return this.total;
            }
        }

        public bool IsFirstPage
        {
            get
            {
                // Pages are counted from zero, matching IsLastPage, which treats index pageCount -
                // 1 as the last page.
                return (this.pageIndex == 0);
            }
        }

        public bool IsLastPage
        {
            get
            {
                // Returns false only when a page count is known and the index comes before the
                // last page. With 3 pages, indices 0 and 1 give false and index 2 gives true; a
                // page count of 0 makes every page the last.
                if ((this.pageCount != 0) && (this.pageIndex < (this.pageCount - 1)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public ICollection Items
        {
            get
            {
                return this.items;
            }
        }
    }
}
