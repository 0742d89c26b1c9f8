/*
 * Lists rubbish per app, with lookup by identifier string and list-wide totals.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    public interface IAppRubbishList : IList<IAppRubbish>      
    {
        IAppRubbish Find(string indentifier);

        long TotalSize
        {
            get;
        }

        /// <summary>
        /// A long here, while each IAppRubbish.TotalCount is an int.
        /// </summary>
        long TotalCount
        {
            get;
        }       
    }
}
