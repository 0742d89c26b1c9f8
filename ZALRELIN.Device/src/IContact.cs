/*
 * Describes one contact. Scalar name, picture and time fields sit beside multi-valued lists for
 * phones, emails, addresses and more. The int id comes from IIntIdKeyDataItem and the account from
 * IAccount.
 */
using System;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 联系人，记录对象
    /// </summary>
    public interface IContact : IIntIdKeyDataItem, IAccount
    {
        /// <summary>
        /// 名
        /// </summary>
        string GivenName
        {
            get;
            set;
        }
        /// <summary>
        /// 中间名
        /// </summary>
        string MiddleName
        {
            get;
            set;
        }
        /// <summary>
        /// 姓
        /// </summary>
        string FamilyName
        {
            get;
            set;
        }
        /// <summary>
        /// 显示名，是GivenName和FamilyName的组合，不能直接设置。
        /// </summary>
        string FullName
        {
            get;
            set;
        }
        /// <summary>
        /// 格式化名字
        /// </summary>
        string FormalName
        {
            get;
            set;
        }
        /// <summary>
        /// 照片数据
        /// </summary>
        byte[] PictureData
        {
            // Raw image bytes, kept apart from Picture, which holds a file name.
            get;
            set;
        }
        /// <summary>
        /// 照片文件名
        /// </summary>
        string Picture
        {
            get;
            set;
        }
        /// <summary>
        /// 铃声
        /// </summary>
        string RingTone
        {
            get;
            set;
        }
        /// <summary>
        /// 创建时间
        /// </summary> 
        DateTime CreateTime
        {
            // Not nullable, unlike the dates on call and calendar records.
            get;
            set;
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        DateTime ModifiedTime
        {
            get;
            set;
        }
        string Prefix
        {
            get;
            set;
        }
        string Suffix
        {
            get;
            set;
        }
        /// <summary>
        /// The pronunciation fields pair with the given, family and middle name fields.
        /// </summary>
        string GivenPronunciation
        {
            get;
            set;
        }
        string FamilyPronunciation
        {
            get;
            set;
        }
        string MiddlePronunciation
        {
            get;
            set;
        }
        bool Favorited
        {
            get;
            set;
        }
        /// <summary>
        /// Each entry holds a GroupId that refers to an IContactGroup Id, which
        /// IContactGroupList.Find(int) resolves.
        /// </summary>
        IContactGroupPropertyList Groups
        {
            get;
        }
        /// <summary>
        /// PhoneNumbers, Emails, Websites and Sips share one list type, so every entry has a Value,
        /// a label and an int Primary.
        /// </summary>
        IContactNormalPropertyList PhoneNumbers
        {
            get;
        }
        IContactNormalPropertyList Emails
        {
            get;
        }
        /// <summary>
        /// IM entries add a ServiceProvider to the normal value and label.
        /// </summary>
        IContactIMPropertyList IMAddresses
        {
            get;
        }
        IContactAddressPropertyList Addresses
        {
            get;
        }
        /// <summary>
        /// Entries are added with a label plus a company and a title.
        /// </summary>
        IContactOrganizationPropertyList Organizations
        {
            get;
        }
        IContactNormalPropertyList Websites
        {
            get;
        }
        /// <summary>
        /// NickNames and Notes hold unlabelled strings, added through Add(string).
        /// </summary>
        IContactStringPropertyList NickNames
        {
            get;
        }
        IContactStringPropertyList Notes
        {
            get;
        }
        /// <summary>
        /// Date entries carry a non-nullable DateTime and a label.
        /// </summary>
        IContactDatePropertyList Dates
        {
            get;
        }
        IContactNormalPropertyList Sips
        {
            get;
        }
    }
}
