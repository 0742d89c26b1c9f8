/*
 * Exposes a native Objective-C MessageItem object to C# as a BaseItem subclass whose properties
 * forward each get and set to the native object by sending the matching selector. Each accessor
 * chooses between objc_msgSend on Handle and objc_msgSendSuper on SuperHandle according to
 * IsDirectBinding, which three of the constructors set. Object-valued properties wrap returned
 * pointers through Runtime.GetNSObject and keep the last wrapper in a private field, and Dispose
 * drops those fields once the native handle is gone. Strings cross as temporary native NSStrings,
 * while booleans, integers and the message type enum are passed by value.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using MonoMac.AppKit;
using MonoMac.Foundation;

namespace SafeEraser.Model
{
  /// <summary>
  /// Binds this managed class to the Objective-C class named MessageItem; with the wrapper flag set
  /// to true, MonoMac treats it as a wrapper around an existing native class rather than
  /// registering a new one.
  /// </summary>
  [Register ("MessageItem", true)]
  public class MessageItem : BaseItem
  {
    const string selAddress = "address";
    const string selAttachments = "attachments";
    const string selIsGroup = "isGroup";
    const string selIsHasAttachment = "isHasAttachment";
    const string selIsSentFromSelf = "isSentFromSelf";
    const string selIsSentSuccess = "isSentSuccess";
    const string selMsgId = "msgId";
    const string selParentId = "parentId";
    const string selSetAddress_ = "setAddress:";
    const string selSetAttachments_ = "setAttachments:";
    const string selSetGroup_ = "setGroup:";
    const string selSetHasAttachment_ = "setHasAttachment:";
    const string selSetMsgId_ = "setMsgId:";
    const string selSetParentId_ = "setParentId:";
    const string selSetSentFromSelf_ = "setSentFromSelf:";
    const string selSetSentSuccess_ = "setSentSuccess:";
    const string selSetStrCreateTime_ = "setStrCreateTime:";
    const string selSetSubject_ = "setSubject:";
    const string selSetText_ = "setText:";
    const string selSetType_ = "setType:";
    const string selStrCreateTime = "strCreateTime";
    const string selSubject = "subject";
    const string selText = "text";
    const string selType = "type";

    #region Constructors

    // The IntPtr and initWithCoder constructors are required for proper 
    // unmarshalling be Mono for Mac

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Export("init")]
    public MessageItem () : 
        base(MonoMac.Foundation.NSObjectFlag.Empty)
    {
      // True only when the runtime type lives in the same assembly as Messaging.this_assembly. A
      // subclass from another assembly gets false, so its calls go through objc_msgSendSuper to
      // the native superclass implementation instead of re-entering its own exported overrides.
      IsDirectBinding = (this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly);
      if (IsDirectBinding) {
        // Sends init to the native object and hands the returned pointer to InitializeHandle,
        // which adopts it as this object's handle; the "init" string names the selector that
        // produced it.
        InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (Handle, MonoMac.ObjCRuntime.Selector.Init), "init");
      } else {
        InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, MonoMac.ObjCRuntime.Selector.Init), "init");
      }
    }

    /// <summary>
    /// Decoding from an NSCoder archive is not supported: this constructor always throws, so any
    /// attempt to unarchive a MessageItem fails with InvalidOperationException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Export("initWithCoder:")]
    public MessageItem (NSCoder coder) : 
        base(MonoMac.Foundation.NSObjectFlag.Empty)
    {
      throw new System.InvalidOperationException("Type does not conform to NSCoding");
    }

    /// <summary>
    /// Lets subclasses chain to the base without sending init here; only the binding mode is
    /// decided.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public MessageItem (NSObjectFlag t) : 
        base(t)
    {
      IsDirectBinding = (this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly);
    }

    /// <summary>
    /// Used when the runtime wraps an existing native instance, for example when GetNSObject has no
    /// managed wrapper for a returned pointer; no init is sent, because the native object already
    /// exists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public MessageItem (IntPtr handle) : 
        base(handle)
    {
      IsDirectBinding = (this.GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly);
    }

    #endregion

    /// <summary>
    /// Selector handles are looked up once, when the type is initialized, so each accessor call can
    /// send its message without a per-call name lookup.
    /// </summary>
    static readonly IntPtr selAddressHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("address");
    static readonly IntPtr selAttachmentsHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("attachments");
    static readonly IntPtr selIsGroupHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("isGroup");
    static readonly IntPtr selIsHasAttachmentHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("isHasAttachment");
    static readonly IntPtr selIsSentFromSelfHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("isSentFromSelf");
    static readonly IntPtr selIsSentSuccessHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("isSentSuccess");
    static readonly IntPtr selMsgIdHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("msgId");
    static readonly IntPtr selParentIdHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("parentId");
    static readonly IntPtr selSetAddress_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setAddress:");
    static readonly IntPtr selSetAttachments_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setAttachments:");
    static readonly IntPtr selSetGroup_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setGroup:");
    static readonly IntPtr selSetHasAttachment_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setHasAttachment:");
    static readonly IntPtr selSetMsgId_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setMsgId:");
    static readonly IntPtr selSetParentId_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setParentId:");
    static readonly IntPtr selSetSentFromSelf_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setSentFromSelf:");
    static readonly IntPtr selSetSentSuccess_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setSentSuccess:");
    static readonly IntPtr selSetStrCreateTime_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setStrCreateTime:");
    static readonly IntPtr selSetSubject_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setSubject:");
    static readonly IntPtr selSetText_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setText:");
    static readonly IntPtr selSetType_Handle = MonoMac.ObjCRuntime.Selector.GetHandle ("setType:");
    static readonly IntPtr selStrCreateTimeHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("strCreateTime");
    static readonly IntPtr selSubjectHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("subject");
    static readonly IntPtr selTextHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("text");
    static readonly IntPtr selTypeHandle = MonoMac.ObjCRuntime.Selector.GetHandle ("type");
    
    /// <summary>
    /// Holds the last address wrapper returned or assigned, which keeps that managed object
    /// reachable as long as this item is; Dispose clears it.
    /// </summary>
    object __mt_address_var;
    object __mt_Attachments_var;
    /// <summary>
    /// Native class handle looked up by name once; ClassHandle returns it so the runtime knows
    /// which Objective-C class this type maps to.
    /// </summary>
    static readonly IntPtr class_ptr = MonoMac.ObjCRuntime.Class.GetHandle ("MessageItem");
    
    public override System.IntPtr ClassHandle { get { return class_ptr; } }

		#region Properties

		public virtual MsgAddress address {
      [Export("address")]
      get {
        MsgAddress ret;
        if (IsDirectBinding) {
          // GetNSObject returns the existing managed wrapper for the pointer or creates one; a nil
          // result comes back as null.
          ret = MonoMac.ObjCRuntime.Runtime.GetNSObject<MsgAddress>(SafeEraserUI1.Messaging.IntPtr_objc_msgSend (base.Handle, selAddressHandle));
        } else {
          ret = MonoMac.ObjCRuntime.Runtime.GetNSObject<MsgAddress>(SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selAddressHandle));
        }
        __mt_address_var = ret;
        return ret;
      }
      [Export("setAddress:")]
      set {
        if (IsDirectBinding) {
          // A null value is sent as a zero pointer, so the native property is set to nil.
          SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetAddress_Handle,  value == null ? IntPtr.Zero : value.Handle);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetAddress_Handle,  value == null ? IntPtr.Zero : value.Handle);
        }
        __mt_address_var = value;
      }
    }

		/// <summary>
		/// The returned NSMutableArray is the native object's own array wrapped, so changes made to
		/// it from C# are seen by the native side as well.
		/// </summary>
		public virtual MonoMac.Foundation.NSMutableArray Attachments {
      [Export("attachments")]
      get {
        MonoMac.Foundation.NSMutableArray ret;
        if (IsDirectBinding) {
          ret = MonoMac.ObjCRuntime.Runtime.GetNSObject<MonoMac.Foundation.NSMutableArray>(SafeEraserUI1.Messaging.IntPtr_objc_msgSend (base.Handle, selAttachmentsHandle));
        } else {
          ret = MonoMac.ObjCRuntime.Runtime.GetNSObject<MonoMac.Foundation.NSMutableArray>(SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selAttachmentsHandle));
        }
        __mt_Attachments_var = ret;
        return ret;
      }
      [Export("setAttachments:")]
      set {
        if (IsDirectBinding) {
          // Null becomes nil.
          SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetAttachments_Handle,  value == null ? IntPtr.Zero : value.Handle);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetAttachments_Handle,  value == null ? IntPtr.Zero : value.Handle);
        }
        __mt_Attachments_var = value;
      }
    }

		/// <summary>
		/// The C# name differs from the native selectors, strCreateTime and setStrCreateTime:, and
		/// the value is passed as a string with no date parsing.
		/// </summary>
		public virtual string CreateTime {
      [Export("strCreateTime")]
      get {
        if (IsDirectBinding) {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (base.Handle, selStrCreateTimeHandle));
        } else {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selStrCreateTimeHandle));
        }
      }
      [Export("setStrCreateTime:")]
      set {
        // Unlike Subject and Text, this setter rejects null before any native string is created,
        // so nothing is allocated or leaked on that path.
        if (value == null)
          throw new ArgumentNullException ("value");
        // Creates a temporary native NSString that is released right after the send. The release
        // must come after the call: releasing it first would pass a freed object, and leaving it
        // out would leak one string per assignment.
        var nsstrvalue = NSString.CreateNative (value);
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetStrCreateTime_Handle, nsstrvalue);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetStrCreateTime_Handle, nsstrvalue);
        }
        NSString.ReleaseNative (nsstrvalue);
      }
    }

		/// <summary>
		/// The native getter is isGroup, not group, which is why the exported selector differs from
		/// the property name.
		/// </summary>
		public virtual bool group {
      [Export("isGroup")]
      get {
        if (IsDirectBinding) {
          // The result is read as a native boolean and marshalled straight to a C# bool.
          return SafeEraserUI1.Messaging.bool_objc_msgSend (base.Handle, selIsGroupHandle);
        } else {
          return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (base.SuperHandle, selIsGroupHandle);
        }
      }
      [Export("setGroup:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_bool (base.Handle, selSetGroup_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (base.SuperHandle, selSetGroup_Handle, value);
        }
      }
    }

		public virtual bool HasAttachment {
      [Export("isHasAttachment")]
      get {
        if (IsDirectBinding) {
          return SafeEraserUI1.Messaging.bool_objc_msgSend (base.Handle, selIsHasAttachmentHandle);
        } else {
          return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (base.SuperHandle, selIsHasAttachmentHandle);
        }
      }
      [Export("setHasAttachment:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_bool (base.Handle, selSetHasAttachment_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (base.SuperHandle, selSetHasAttachment_Handle, value);
        }
      }
    }

		/// <summary>
		/// Identifiers travel as 32-bit ints in both directions, with no range checks on this side.
		/// </summary>
		public virtual int MsgId {
      [Export("msgId")]
      get {
        if (IsDirectBinding) {
          return SafeEraserUI1.Messaging.int_objc_msgSend (base.Handle, selMsgIdHandle);
        } else {
          return SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selMsgIdHandle);
        }
      }
      [Export("setMsgId:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_int (base.Handle, selSetMsgId_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetMsgId_Handle, value);
        }
      }
    }

		/// <summary>
		/// Same int marshalling as MsgId, through parentId and setParentId:.
		/// </summary>
		public virtual int ParentId {
      [Export("parentId")]
      get {
        if (IsDirectBinding) {
          return SafeEraserUI1.Messaging.int_objc_msgSend (base.Handle, selParentIdHandle);
        } else {
          return SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selParentIdHandle);
        }
      }
      [Export("setParentId:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_int (base.Handle, selSetParentId_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetParentId_Handle, value);
        }
      }
    }

		/// <summary>
		/// Getter and setter pair isSentFromSelf with setSentFromSelf:, following the same boolean
		/// pattern as group.
		/// </summary>
		public virtual bool SentFromSelf {
      [Export("isSentFromSelf")]
      get {
        if (IsDirectBinding) {
          return SafeEraserUI1.Messaging.bool_objc_msgSend (base.Handle, selIsSentFromSelfHandle);
        } else {
          return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (base.SuperHandle, selIsSentFromSelfHandle);
        }
      }
      [Export("setSentFromSelf:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_bool (base.Handle, selSetSentFromSelf_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (base.SuperHandle, selSetSentFromSelf_Handle, value);
        }
      }
    }

		/// <summary>
		/// Reads isSentSuccess and writes setSentSuccess:, again as a plain boolean.
		/// </summary>
		public virtual bool SentSuccess {
      [Export("isSentSuccess")]
      get {
        if (IsDirectBinding) {
          return SafeEraserUI1.Messaging.bool_objc_msgSend (base.Handle, selIsSentSuccessHandle);
        } else {
          return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (base.SuperHandle, selIsSentSuccessHandle);
        }
      }
      [Export("setSentSuccess:")]
      set {
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_bool (base.Handle, selSetSentSuccess_Handle, value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (base.SuperHandle, selSetSentSuccess_Handle, value);
        }
      }
    }

		public virtual string Subject {
      [Export("subject")]
      get {
        if (IsDirectBinding) {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (base.Handle, selSubjectHandle));
        } else {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selSubjectHandle));
        }
      }
      [Export("setSubject:")]
      set {
        // There is no null check here, unlike CreateTime; the value goes straight to
        // NSString.CreateNative.
        var nsstrvalue = NSString.CreateNative (value);
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetSubject_Handle, nsstrvalue);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetSubject_Handle, nsstrvalue);
        }
        NSString.ReleaseNative (nsstrvalue);
      }
    }

		public virtual string Text {
      [Export("text")]
      get {
        if (IsDirectBinding) {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (base.Handle, selTextHandle));
        } else {
          return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (base.SuperHandle, selTextHandle));
        }
      }
      [Export("setText:")]
      set {
        // Same temporary-string lifecycle as Subject: create, send, then release in that order.
        var nsstrvalue = NSString.CreateNative (value);
        if (IsDirectBinding) {
          SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (base.Handle, selSetText_Handle, nsstrvalue);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (base.SuperHandle, selSetText_Handle, nsstrvalue);
        }
        NSString.ReleaseNative (nsstrvalue);
      }
    }

		/// <summary>
		/// The native int is cast to SEMessageType without validation, so a number with no matching
		/// enum member comes back as that raw number, for example 7 becomes (SEMessageType)7.
		/// </summary>
		public virtual SafeEraserCocoa.SEMessageType Type {
      [Export("type")]
      get {
        if (IsDirectBinding) {
          return (SafeEraserCocoa.SEMessageType)SafeEraserUI1.Messaging.int_objc_msgSend (base.Handle, selTypeHandle);
        } else {
          return (SafeEraserCocoa.SEMessageType)SafeEraserUI1.Messaging.int_objc_msgSendSuper (base.SuperHandle, selTypeHandle);
        }
      }
      [Export("setType:")]
      set {
        if (IsDirectBinding) {
          // The enum is sent as its underlying int value, so the native side receives the numeric
          // member value.
          SafeEraserUI1.Messaging.void_objc_msgSend_int (base.Handle, selSetType_Handle, (int)value);
        } else {
          SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (base.SuperHandle, selSetType_Handle, (int)value);
        }
      }
    }

		#endregion

/// <summary>
/// Calls the base first, because base.Dispose is what can release the native object and zero
/// Handle. Only after that check succeeds are the cached wrapper references dropped, which lets the
/// address and attachments wrappers be collected.
/// </summary>
protected override void Dispose (bool disposing)
{
base.Dispose (disposing);
if (this.Handle == IntPtr.Zero) {
__mt_address_var = null;
__mt_Attachments_var = null;
}
}
	}
}
