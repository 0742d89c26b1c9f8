/*
 * Holds a contact's name parts and composes a display name from them. Full returns the explicit
 * full text when it is set; otherwise it joins the first, middle and last names, picking order and
 * separators from a Windows system metric queried on each read. The constructors turn null
 * arguments into empty strings, but the property setters store values as given.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALRELIN.Device
{
	public struct ContactName
	{
		/// <summary>
		/// In a default-constructed struct these fields are null, which string.Format renders as
		/// empty text in Full.
		/// </summary>
		private string firstName;

		private string middleName;

		private string lastName;

		/// <summary>
		/// When set, this text wins over the composed name in Full.
		/// </summary>
		private string fullInternal;

		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = true, CharSet = CharSet.Auto)]
		private static extern int GetSystemMetrics(int nIndex);

		/// <summary>
		/// Passing an empty middle name makes Full use its two-part formats.
		/// </summary>
		public ContactName(string full, string firstName, string lastName) : this(full, firstName, string.Empty, lastName)
		{
		}

		public ContactName(string full, string firstName, string middleName, string lastName)
		{
			// Nulls become empty strings so Full never formats null parts.
			this.fullInternal = ((full != null) ? full : string.Empty);
			this.firstName = ((firstName != null) ? firstName : string.Empty);
			this.middleName = ((middleName != null) ? middleName : string.Empty);
			this.lastName = ((lastName != null) ? lastName : string.Empty);
		}

		public string First
		{
			get
			{
				return this.firstName;
			}
			set
			{
				this.firstName = value;
			}
		}

		public string Middle
		{
			get
			{
				return this.middleName;
			}
			set
			{
				this.middleName = value;
			}
		}

		public string Last
		{
			get
			{
				return this.lastName;
			}
			set
			{
				this.lastName = value;
			}
		}

		public string FullInternal
		{
			get
			{
				return this.fullInternal;
			}
			set
			{
				this.fullInternal = value;
			}
		}

		public string Full
		{
			get
			{
				if (!string.IsNullOrEmpty(this.fullInternal))
				{
					return this.fullInternal;
				}
				// A nonzero system metric switches the order to last name first, with parts joined
				// without separators; otherwise they are joined with spaces.
				if (ContactName.GetSystemMetrics(42) != 0)
				{
					if (!string.IsNullOrEmpty(this.middleName))
					{
						return string.Format("{0}{1}{2}", new object[]
						{
							this.lastName,
							this.middleName,
							this.firstName
						}).Trim();
					}
					// For example, last "Li" and first "Wei" give "LiWei".
					return string.Format("{0}{1}", new object[]
					{
						this.lastName,
						this.firstName
					}).Trim();
				}
				else
				{
					if (!string.IsNullOrEmpty(this.middleName))
					{
						return string.Format("{0} {1} {2}", new object[]
						{
							this.firstName,
							this.middleName,
							this.lastName
						}).Trim();
					}
					// For example, first "Ann" and an empty last name give "Ann " before Trim and
					// "Ann" after it.
					return string.Format("{0} {1}", new object[]
					{
						this.firstName,
						this.lastName
					}).Trim();
				}
			}
			set
			{
				// Full stores only override text and does not split it into parts; setting null or
				// empty brings back the composed name.
				this.fullInternal = value;
			}
		}
	}
}
