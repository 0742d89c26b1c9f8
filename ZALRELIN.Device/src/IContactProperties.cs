/*
 * Defines the contact property kinds, their lists, and the accounts and groups that contacts point
 * to. The address, date, group, IM, normal and string kinds implement the empty IContactProperty
 * marker and take an int Id from IIntIdKeyDataItem. All of these except group and string also
 * implement INamedProperty. Every property list builds on IContactPropertyList<T>, which adds
 * Add() and Find(int id) to IList. Labelled lists add Add overloads that take either a label name
 * string or a labelId int.
 */
using System;
using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public interface IAccount
    {
        /// <summary>
        /// Name and kind together identify an account. IContactAccountList.Find needs both, so one
        /// name under two kinds can stand for two accounts.
        /// </summary>
        string AccountName
        {
            get;
            set;
        }
        /// <summary>
        /// Unknown is 0, so an unset kind reads as Unknown.
        /// </summary>
        AccountKind AccountKind
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 地址属性
    /// </summary>
    public interface IAddressProperty : INamedProperty, IContactProperty, IIntIdKeyDataItem
    {
        /// <summary>
        /// Keeps the split fields and a single Address string as independent settable strings.
        /// </summary>
        string Country
        {
            get;
            set;
        }
        string Province
        {
            get;
            set;
        }
        string City
        {
            get;
            set;
        }
        string Street
        {
            get;
            set;
        }
        string Address
        {
            get;
            set;
        }
        string PostalCode
        {
            get;
            set;
        }
        string POBox
        {
            get;
            set;
        }
        string ExtendedData
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 联系人账户
    /// </summary>
    public interface IContactAccount
    {
        /// <summary>
        /// Read-only counterpart of IAccount, used by IContactAccountList.
        /// </summary>
        string Name
        {
            get;
        }
        AccountKind Kind
        {
            get;
        }
    }

    public interface IContactAccountList : IList<IContactAccount>
    {
        /// <summary>
        /// Matches on both name and kind.
        /// </summary>
        IContactAccount Find(string accountName, AccountKind kind);
    }

    /// <summary>
    /// 日期属性
    /// </summary>
    public interface IContactDateProperty : INamedProperty, IContactProperty, IIntIdKeyDataItem
    {
        DateTime Value
        {
            get;
            set;
        }
    }

    public interface IContactDatePropertyList : INamedPropertyList<IContactDateProperty>, IContactPropertyList<IContactDateProperty>
    {
        /// <summary>
        /// The two overloads take the label either by name or by label id; both return the new
        /// entry.
        /// </summary>
        IContactDateProperty Add(string name, DateTime time);
        IContactDateProperty Add(int labelId, DateTime time);
    }

    /// <summary>
    /// 联系人分组
    /// </summary>
    public interface IContactGroup : IIntIdKeyDataItem, IAccount
    {
        string Name
        {
            get;
            set;
        }
        string Note
        {
            get;
            set;
        }
        /// <summary>
        /// Count and member array are separate members, both read-only in this interface.
        /// </summary>
        int MemberCount
        {
            get;
        }
        /// <summary>
        /// Holds the member contacts as IContact objects, not as ids.
        /// </summary>
        IContact[] Members
        {
            get;
        }
    }

    public interface IContactGroupList : IList<IContactGroup>
    {
        IContactGroup Find(int id);
        IContactGroup Find(string name);
    }

    /// <summary>
    /// 联系人所属分组属性
    /// </summary>
    public interface IContactGroupProperty : IContactProperty, IIntIdKeyDataItem
    {
        /// <summary>
        /// Refers to an IContactGroup by its Id. Name is read-only here, so renaming is done on the
        /// group itself.
        /// </summary>
        int GroupId
        {
            get;
            set;
        }
        string Name
        {
            get;
        }
    }

    public interface IContactGroupPropertyList : IContactPropertyList<IContactGroupProperty>
    {
        /// <summary>
        /// Adds and checks membership by group id, not by this entry's own Id.
        /// </summary>
        IContactGroupProperty Add(int groupid);
        bool Contains(int groupid);
    }

    /// <summary>
    /// 即时通讯属性
    /// </summary>
    public interface IContactIMProperty : IContactNormalProperty, INamedProperty, IContactProperty, IIntIdKeyDataItem
    {
        string ServiceProvider
        {
            get;
            set;
        }
    }

    public interface IContactList : IList<IContact>
    {
        IContact Find(int id);
        IContact FindByNumber(string number);
    }

    /// <summary>
    /// 普通属性（电话、邮箱、网址等）
    /// </summary>
    public interface IContactNormalProperty : INamedProperty, IContactProperty, IIntIdKeyDataItem
    {
        string Value
        {
            get;
            set;
        }
        /// <summary>
        /// An int rather than a bool.
        /// </summary>
        int Primary
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The constraint lets phones, emails, websites, SIPs and IM addresses share these two Add
    /// overloads.
    /// </summary>
    public interface IContactNormalPropertyList<T> : INamedPropertyList<T>, IContactPropertyList<T>
        where T : IContactNormalProperty
    {
        T Add(string name, string value);
        T Add(int labelId, string value);
    }

    public interface IContactOrganizationPropertyList : INamedPropertyList<IOrganizationProperty>, IContactPropertyList<IOrganizationProperty>
    {
        /// <summary>
        /// The same name-or-labelId choice as the other labelled lists, plus company and title.
        /// </summary>
        IOrganizationProperty Add(string name, string company, string title);
        IOrganizationProperty Add(int labelId, string company, string title);
    }

    /// <summary>
    /// 联系人属性标签
    /// </summary>
    public interface IContactPropertyLabel
    {
        /// <summary>
        /// IContactPropertyLabelList.Find pairs this id with a PropertyLabelType, so a lookup needs
        /// both.
        /// </summary>
        int Id
        {
            get;
        }
        string Name
        {
            get;
        }
        string LabelName
        {
            get;
        }
        PropertyLabelType LabelType
        {
            get;
        }
        PropertyLabelKind Kind
        {
            get;
        }
    }

    public interface IContactPropertyList<T> : IList<T>
        where T : IContactProperty
    {
        /// <summary>
        /// Parameterless Add, which the derived lists supplement with typed overloads.
        /// </summary>
        T Add();
        /// <summary>
        /// Finds by the Id each property kind takes from IIntIdKeyDataItem, not by list index.
        /// </summary>
        T Find(int id);
    }

    /// <summary>
    /// 字符串属性（昵称、备注）
    /// </summary>
    public interface IContactStringProperty : IContactProperty, IIntIdKeyDataItem
    {
        string Value
        {
            get;
            set;
        }
    }

    public interface IContactStringPropertyList : IContactPropertyList<IContactStringProperty>
    {
        /// <summary>
        /// Takes no label, because IContactStringProperty does not implement INamedProperty.
        /// </summary>
        IContactStringProperty Add(string value);
    }

    /// <summary>
    /// Common base of the contact property kinds held in an IContactPropertyList.
    /// </summary>
    public interface IContactProperty
    {
    }

    /// <summary>
    /// Fixes the generic list to IContactNormalProperty; IContact uses it for phones, emails,
    /// websites and SIPs.
    /// </summary>
    public interface IContactNormalPropertyList : IContactNormalPropertyList<IContactNormalProperty>
    {
    }

    public interface IContactIMPropertyList : IContactNormalPropertyList<IContactIMProperty>
    {
    }

    /// <summary>
    /// Declares no typed Add of its own, unlike the other labelled lists.
    /// </summary>
    public interface IContactAddressPropertyList : INamedPropertyList<IAddressProperty>, IContactPropertyList<IAddressProperty>
    {
    }
}
