/*
 * Describes a deleted contact with read-only names, company and display name.
 */
namespace ZALRELIN.Device
{
    /// <summary>
    /// 已经删除的联系人
    /// </summary>
    public interface IDeletedContact
    {
        /// <summary>
        /// The counts sit beside Phones and Emails, and each of those is a single string rather
        /// than a list.
        /// </summary>
        int PhonesCount
        {
            get;
        }
        int EmailsCount
        {
            get;
        }
        string FirstName
        {
            get;
        }
        string MiddleName
        {
            get;
        }
        string LastName
        {
            get;
        }
        string Company
        {
            get;
        }
        string ShowName
        {
            get;
        }
        string Phones
        {
            get;
        }
        string Emails
        {
            get;
        }
    }
}
