/*
 * Static builders copy device-layer items onto the model objects the native UI shows.
 * ClearupManagerAdapter calls them for each loaded item, and calls CreateTaskProgress when a task
 * finishes. Enums move across by numeric cast, so each device enum must keep the model enum's
 * numbering. Nested lists are rebuilt as NSMutableArray, and a null source list becomes an empty
 * array, never null. Some builders copy times and sizes as given, while others pass dates through
 * DateText.
 */
using System;
using global::SafeEraser.Model;
using SafeEraser.Wipe;
using SafeEraserCocoa;
using ZALRELIN.Device;
using MonoMac.Foundation;

namespace SafeEraser
{
	/// <summary>
	/// Builds the UI models from the device layer's items, field by field. Dates become text as
	/// AppUninstallManager writes them (e.g. 2023-04-07); a missing date becomes an empty string.
	/// </summary>
	public static class ScanDataTransformer
	{
		public static ContactItem CreateDeletedContact(IDeletedContact contact)
		{
			ContactItem item = new ContactItem ();
			item.FirstName = contact.FirstName;
			item.MiddleName = contact.MiddleName;
			item.LastName = contact.LastName;
			item.Company = contact.Company;
			item.ShowName = contact.ShowName;
			// Phones and its count are copied separately; neither is derived from the other here.
			item.Phone = contact.Phones;
			item.PhoneCount = contact.PhonesCount;
			item.Email = contact.Emails;
			item.EmailCount = contact.EmailsCount;
			return item;
		}

		/// <summary>
		/// One session per thread, holding its addresses and its messages; each message holds its
		/// own address and attachments.
		/// </summary>
		public static MsgSessionItem CreateDeletedMessage(IThreadItem thread)
		{
			MsgSessionItem session = new MsgSessionItem ();
			session.SessionId = thread.Id;
			session.SessionName = thread.Threadname;
			session.LastSmsTime = DateText (thread.LastSmsTime);
			// A numeric cast, so a thread type with no matching SEMessageType member still passes
			// through as its number.
			session.Type = (SEMessageType)thread.Type;

			NSMutableArray addresses = new NSMutableArray ();
			// A null Addresses gives an empty array, so MsgAddresses is never null.
			if (thread.Addresses != null) {
				foreach (IPhoneAddress address in thread.Addresses) {
					addresses.Add (CreateMsgAddress (address));
				}
			}
			session.MsgAddresses = addresses;

			NSMutableArray messages = new NSMutableArray ();
			if (thread.SmsItems != null) {
				foreach (ISmsItem sms in thread.SmsItems) {
					MessageItem message = new MessageItem ();
					message.MsgId = sms.Id;
					message.ParentId = sms.ThreadId;
					// A message without an address keeps null rather than an empty MsgAddress.
					message.address = sms.IAddress == null ? null : CreateMsgAddress (sms.IAddress);
					message.Subject = sms.Subject;
					message.Text = sms.Text;
					message.CreateTime = DateText (sms.Createtime);
					message.SentFromSelf = sms.SendedByMe;
					message.SentSuccess = sms.SendSuccess;
					message.Type = (SEMessageType)sms.Type;
					// This depends on the session's addresses, not on the message. With 2
					// addresses every message is marked group; with 0 or 1, none is.
					message.group = addresses.Count > 1;
					message.HasAttachment = sms.HasAttachments;

					NSMutableArray attachments = new NSMutableArray ();
					// A null list gives an empty Attachments array, even when HasAttachment is
					// true.
					if (sms.Attchments != null) {
						foreach (IAttachment attachment in sms.Attchments) {
							MsgAttachment msgAttachment = new MsgAttachment ();
							msgAttachment.AttachmentId = attachment.Id;
							msgAttachment.ParentId = attachment.SmsId;
							msgAttachment.CreateTime = DateText (attachment.CreateTime);
							msgAttachment.Path = attachment.Path;
							msgAttachment.Name = attachment.NameInDev;
							msgAttachment.BackupName = attachment.BackupName;
							// Size is narrowed to int for the model.
							msgAttachment.Size = (int)attachment.Size;
							attachments.Add (msgAttachment);
						}
					}
					message.Attachments = attachments;
					messages.Add (message);
				}
			}
			session.MsgItems = messages;
			return session;
		}

		private static MsgAddress CreateMsgAddress(IPhoneAddress address)
		{
			MsgAddress msgAddress = new MsgAddress ();
			msgAddress.Name = address.Name;
			msgAddress.Phone = address.Address;
			return msgAddress;
		}

		public static CallHistoryItem CreateDeletedCallHistory(ICallHistory history)
		{
			CallHistoryItem item = new CallHistoryItem ();
			item.Name = history.Name;
			item.Company = history.Company;
			item.Phone = history.Phone;
			item.Date = DateText (history.Date);
			item.Duration = history.Duration;
			item.CallHistoryType = (SECallHistoryType)history.HistoryType;
			return item;
		}

		/// <summary>
		/// Events and reminders share CalendarItem; the device layer already gives their times as
		/// text.
		/// </summary>
		public static CalendarItem CreateDeletedCalendarReminder(IDeletedCalendarReminder calendar)
		{
			CalendarItem item = new CalendarItem ();
			item.IsReminder = calendar.IsReminder;
			item.Title = calendar.Title;
			// The times are copied as given, not passed through DateText.
			item.StartTime = calendar.StartTime;
			item.EndTime = calendar.EndTime;
			item.Note = calendar.Note;
			item.List = calendar.List;
			item.CreateTime = calendar.CreateTime;
			item.Locaton = calendar.Location;
			return item;
		}

		public static NoteItem CreateDeletedNotes(INote note)
		{
			NoteItem item = new NoteItem ();
			item.Title = note.Title;
			item.Author = note.Author;
			item.Summary = note.Summary;
			item.Content = note.Content;
			item.CreateTime = DateText (note.CreateTime);
			item.ModifiedTime = DateText (note.ModifiedTime);
			return item;
		}

		public static BookmarkItem CreateDeletedSafariBookmark(IDeletedSafariBookMark bookmark)
		{
			BookmarkItem item = new BookmarkItem ();
			item.Name = bookmark.Name;
			item.URL = bookmark.Url;
			item.FolderName = bookmark.FolderName;
			return item;
		}

		public static PhotoItem CreateDeletedPhotos(IDeletedPhoto photo)
		{
			PhotoItem item = new PhotoItem ();
			item.Name = photo.Name;
			// Copied without DateText, unlike the times in CreatePhoto.
			item.CreateTime = photo.Date;
			item.Size = photo.Size;
			item.Path = photo.Path;
			return item;
		}

		public static VoiceMemoItem CreateDeletedVoiceMemo(IDeletedVoiceMemo memo)
		{
			VoiceMemoItem item = new VoiceMemoItem ();
			item.Title = memo.Title;
			item.Date = DateText (memo.CreateTime);
			item.Duration = memo.Duration;
			return item;
		}

		/// <summary>
		/// A photo still on the phone (privacy clean and image compress); Path names it on the
		/// device.
		/// </summary>
		public static PhotoItem CreatePhoto(IPhoto photo)
		{
			PhotoItem item = new PhotoItem ();
			item.Name = photo.FileName;
			item.Path = photo.Path;
			// Size is narrowed to int for the model.
			item.Size = (int)photo.Size;
			item.CreateTime = DateText (photo.AddedTime);
			item.ModifiedTime = DateText (photo.ModifiedTime);
			item.Duration = photo.Duration;
			return item;
		}

		/// <summary>
		/// The result enums share their numbering (Unknown 0 … Cancelled 4), so the result goes
		/// over by value.
		/// </summary>
		public static SETaskProgress CreateTaskProgress(SyncCompletedEventArgs e)
		{
			SETaskProgress progress = new SETaskProgress ();
			// Every field of the completion event is copied, including the percentage reached.
			progress.Cancelled = e.Cancelled;
			progress.ErrorCode = e.ErrorCode;
			progress.ErrorText = e.ErrorText;
			progress.ProgressPercentage = e.ProgressPercentage;
			progress.Result = (TaskResult)e.Result;
			return progress;
		}

		public static string DateText(DateTime? time)
		{
			// DateTime.MinValue counts as missing just like null, so both give empty text.
			if (!time.HasValue || time.Value == DateTime.MinValue) {
				return string.Empty;
			}
			// Built from the numeric parts, not a culture format, so the text does not vary with
			// locale, and the time of day is dropped. Example: year 7, month 4, day 9 gives
			// "0007-04-09".
			return string.Format ("{0:D4}-{1:D2}-{2:D2}", time.Value.Year, time.Value.Month, time.Value.Day);
		}
	}
}
