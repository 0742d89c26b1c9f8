/*
 * Marks a property or field as a key, or explicitly as not a key; the parameterless form means
 * key, and Key can be changed after construction.
 */
namespace ZALRELIN.Device
{
    using System;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlKeyAttribute : Attribute
    {
        private bool isKey;

        public XmlKeyAttribute()
        {
            this.isKey = true;
        }

        public XmlKeyAttribute(bool key)
        {
            this.isKey = key;
        }

        public bool Key
        {
            get
            {
                return this.isKey;
            }
            set
            {
                this.isKey = value;
            }
        }
    }
}
