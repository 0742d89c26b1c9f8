/*
 * Privacy data categories, each a distinct bit.
 */
namespace SafeEraser.PrivacyClean {
	/// <summary>
	/// Members combine by OR, e.g. Contact|SMS = 0x18; None (0) selects nothing, and all eleven
	/// bits together give 0x7FF.
	/// </summary>
	public enum PrivacyCategory
	{
		kPrivacyCategory_None = 0,
		kPrivacyCategory_BrowserHistory = 0x1,
		kPrivacyCategory_Calendar = 0x2,
		kPrivacyCategory_CallHistory = 0x4,
		kPrivacyCategory_Contact = 0x8,
		kPrivacyCategory_SMS = 0x10,
		kPrivacyCategory_Note = 0x20,
		kPrivacyCategory_Photo = 0x40,
		kPrivacyCategory_Reminder = 0x80,
		kPrivacyCategory_BrowserCache = 0x100,
		kPrivacyCategory_Cookies = 0x200,
		kPrivacyCategory_KeyboardRecords = 0x400,
	}
}
