/*
 * Describes a connected device for display: its names, platform, icons and an optional USB node
 * record whose Id and PSN it passes through. The constructors fill every field once. Afterwards
 * only Alias, Brand, Manufacturer and Model can change, and DisplayName rebuilds its text from
 * them on every read, so a rename shows up at once.
 */
namespace ZALRELIN.Device
{
    using ZALRELIN.Device.Internal;
    using System.Diagnostics;

    public class DeviceBaseInfo
    {
        /// <summary>
        /// May be null; Id and PSN then return an empty string instead of reading from it.
        /// </summary>
        private IDeviceNodeInfo usbInfo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string alias;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string brand;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string manufacturer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string model;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DevicePlatform osPlatform;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string smallIcon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string largeIcon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isUnknown;

        public DeviceBaseInfo(IDeviceNodeInfo usbInfo, string alias, string manufacturer, string brand, string model, DevicePlatform osplatform, string smallIcon, string largeIcon, bool isUnknown)
        {
            this.usbInfo = usbInfo;
            this.Alias = alias;
            this.Manufacturer = manufacturer;
            // A null or empty brand falls back to the manufacturer, so right after construction
            // Brand is empty only when Manufacturer is too.
            if (string.IsNullOrEmpty(brand))
            {
                brand = manufacturer;
            }
            this.Brand = brand;
            this.Model = model;
            this.OSPlatform = osplatform;
            this.SmallIcon = smallIcon;
            this.LargeIcon = largeIcon;
            this.IsUnknown = isUnknown;
        }

        /// <summary>
        /// Passes an empty brand to the main constructor, which makes Brand a copy of Manufacturer.
        /// </summary>
        public DeviceBaseInfo(IDeviceNodeInfo usbInfo, string alias, string manufacturer, string model, DevicePlatform osplatform, string smallIcon, string largeIcon, bool isUnknown) : this(usbInfo, alias, manufacturer, string.Empty, model, osplatform, smallIcon, largeIcon, isUnknown)
        {
        }

        public IDeviceNodeInfo USBInfo
        {
            get
            {
                return this.usbInfo;
            }
        }

        /// <summary>
        /// Returns DisplayName, so string conversions of the object show the same text.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }

        public string Id
        {
            get
            {
                return ((this.usbInfo == null) ? string.Empty : this.usbInfo.Id);
            }
        }

        public string PSN
        {
            get
            {
                return ((this.usbInfo == null) ? string.Empty : this.usbInfo.PSN);
            }
        }

        public string DisplayName
        {
            get
            {
                string displayName;
                // Picks the leading name in the order Brand, then Manufacturer, then Model alone,
                // and joins it to Model with StringTable entry 0x40. Because the constructor
                // copies Manufacturer into an empty Brand, the Manufacturer branch runs only after
                // Brand is later set to empty.
                if (!string.IsNullOrEmpty(this.Brand))
                {
                    displayName = this.Brand + StringTable.Get(0x40) + this.Model;
                }
                else if (!string.IsNullOrEmpty(this.Manufacturer))
                {
                    displayName = this.Manufacturer + StringTable.Get(0x40) + this.Model;
                }
                else
                {
                    displayName = this.Model;
                }
                // A non-empty Alias is appended between StringTable entries 0x43 and 70, so Brand
                // "B", Model "M" and Alias "A" give B, entry 0x40, M, entry 0x43, A, entry 70.
                if (!string.IsNullOrEmpty(this.Alias))
                {
                    displayName = displayName + StringTable.Get(0x43) + this.Alias + StringTable.Get(70);
                }
                return displayName;
            }
        }

        public string Alias
        {
            get
            {
                return this.alias;
            }
            set
            {
                this.alias = value;
            }
        }

        public string Brand
        {
            get
            {
                return this.brand;
            }
            set
            {
                this.brand = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return this.manufacturer;
            }
            set
            {
                this.manufacturer = value;
            }
        }

        public string Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }

        /// <summary>
        /// OSPlatform, the two icons and IsUnknown have private setters and are set only by the
        /// constructor.
        /// </summary>
        public DevicePlatform OSPlatform
        {
            get
            {
                return this.osPlatform;
            }
            private set
            {
                this.osPlatform = value;
            }
        }

        public string SmallIcon
        {
            get
            {
                return this.smallIcon;
            }
            private set
            {
                this.smallIcon = value;
            }
        }

        public string LargeIcon
        {
            get
            {
                return this.largeIcon;
            }
            private set
            {
                this.largeIcon = value;
            }
        }

        public bool IsUnknown
        {
            get
            {
                return this.isUnknown;
            }
            private set
            {
                this.isUnknown = value;
            }
        }
    }
}
