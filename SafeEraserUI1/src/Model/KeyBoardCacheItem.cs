/*
 * Binds a native class registered as KeyBoardCacheItem, exposing three strings (database file
 * name, input and words) and one integer count. Each getter and setter is exported under its
 * selector and forwards to the native object through the Messaging send helpers, so no value is
 * stored in managed fields. Every constructor sets IsDirectBinding first. Sends then target Handle
 * when the runtime type comes from the Messaging assembly, and SuperHandle for subclasses defined
 * elsewhere.
 */
using System;
using System.ComponentModel;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;
using MonoMac.ObjCRuntime;
using System.Security;
using System.Collections.Concurrent;
using SafeEraserUI1;

namespace SafeEraser.Model
{
	[Register ("KeyBoardCacheItem", true)]
	public class KeyBoardCacheItem : BaseItem
	{
		#region Constructors

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public KeyBoardCacheItem () : base(NSObjectFlag.Empty)
		{
			// Must be set before the init send below, which branches on it.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Sends init to the object prepared by the base constructor, and InitializeHandle
				// adopts the handle that init returns as this instance's Handle.
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public KeyBoardCacheItem (NSCoder coder) : base(NSObjectFlag.Empty)
		{
			// This type cannot be unarchived; any initWithCoder: call throws instead of building
			// an instance.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public KeyBoardCacheItem (NSObjectFlag t) : base(t)
		{
			// Used by subclasses that perform their own native initialisation, so no init is sent
			// here.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public KeyBoardCacheItem (IntPtr handle) : base(handle)
		{
			// Takes ownership of an existing native handle; no init message is sent.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		#endregion

		public override IntPtr ClassHandle { get { return class_ptr; } }
		/// <summary>
		/// Found by the registered class name when the type loads, and returned by ClassHandle for
		/// every instance.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("KeyBoardCacheItem");

		#region Properties

		const string selDbFileName = "dbFileName";
		const string selInput = "input";
		const string selSetDbFileName_ = "setDbFileName:";
		const string selSetInput_ = "setInput:";
		const string selSetTimes_ = "setTimes:";
		const string selSetWords_ = "setWords:";
		const string selTimes = "times";
		const string selWords = "words";

		static readonly IntPtr selDbFileNameHandle = Selector.GetHandle ("dbFileName");

		static readonly IntPtr selInputHandle = Selector.GetHandle ("input");

		static readonly IntPtr selSetDbFileName_Handle = Selector.GetHandle ("setDbFileName:");

		static readonly IntPtr selSetInput_Handle = Selector.GetHandle ("setInput:");

		static readonly IntPtr selSetTimes_Handle = Selector.GetHandle ("setTimes:");

		static readonly IntPtr selSetWords_Handle = Selector.GetHandle ("setWords:");

		static readonly IntPtr selTimesHandle = Selector.GetHandle ("times");

		static readonly IntPtr selWordsHandle = Selector.GetHandle ("words");

		// property

		public virtual string DBFileName {
			// The managed name DBFileName maps to the lower-camel selectors dbFileName and
			// setDbFileName:. These exact spellings must match the native class.
			[Export ("dbFileName")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selDbFileNameHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selDbFileNameHandle));
				}
			}
			[Export ("setDbFileName:")]
			set {
				// The native string lives only for the duration of the send and is released
				// straight after it.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDbFileName_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetDbFileName_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual string Input {
			[Export ("input")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selInputHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInputHandle));
				}
			}
			[Export ("setInput:")]
			set {
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetInput_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetInput_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		// property

		public virtual int Times {
			[Export ("times")]
			get {
				if (IsDirectBinding) {
					// The int travels by value through int-typed send helpers, so unlike the
					// string properties nothing is created or released.
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selTimesHandle);
				} else {
					return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selTimesHandle);
				}
			}
			[Export ("setTimes:")]
			set {
				if (IsDirectBinding) {
					// No range check is made: any int, negatives included, is passed straight to
					// the native setTimes:.
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetTimes_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetTimes_Handle, value);
				}
			}
		}

		// property

		public virtual string Words {
			[Export ("words")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selWordsHandle));
				} else {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selWordsHandle));
				}
			}
			[Export ("setWords:")]
			set {
				// Same pattern as the other string setters: create a native string, send
				// setWords:, then release it.
				IntPtr arg0 = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetWords_Handle, arg0);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetWords_Handle, arg0);
				}
				NSString.ReleaseNative (arg0);
			}
		}

		#endregion
	}
}
