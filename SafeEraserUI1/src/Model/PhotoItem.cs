/*
 * Wraps the native Objective-C class PhotoItem, exposing its name, paths, timestamps, size,
 * duration, load flags and an untyped base object as managed properties. Every accessor sends its
 * getter or setter selector to the native object. It uses a direct objc_msgSend on Handle when the
 * runtime type belongs to the Messaging.this_assembly assembly, and objc_msgSendSuper on
 * SuperHandle otherwise. Strings cross the boundary as temporary NSStrings, while numbers and
 * flags go through typed Messaging entry points that match their native types. Class and selector
 * handles are resolved once into static fields shared by all instances.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using MonoMac.AppKit;

namespace SafeEraser.Model
{
	[Register("PhotoItem", true)]
	public class PhotoItem : BaseItem
	{
		const string selBaseObject = "baseObject";
		const string selDuration = "duration";
		const string selIsLoaded = "isLoaded";
		const string selIsLoading = "isLoading";
		const string selLocalPath = "localPath";
		const string selName = "name";
		const string selPath = "path";
		const string selSetBaseObject_ = "setBaseObject:";
		const string selSetDuration_ = "setDuration:";
		const string selSetLoaded_ = "setLoaded:";
		const string selSetLoading_ = "setLoading:";
		const string selSetLocalPath_ = "setLocalPath:";
		const string selSetName_ = "setName:";
		const string selSetPath_ = "setPath:";
		const string selSetSize_ = "setSize:";
		const string selSetStrCreateTime_ = "setStrCreateTime:";
		const string selSetStrModifiedTime_ = "setStrModifiedTime:";
		const string selSize = "size";
		const string selStrCreateTime = "strCreateTime";
		const string selStrModifiedTime = "strModifiedTime";

		/// <summary>
		/// Looked up by the registered name PhotoItem once, when the type is first used;
		/// ClassHandle hands it to the base type.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("PhotoItem");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public PhotoItem () : base (NSObjectFlag.Empty)
		{
			// Example: new PhotoItem() sets the flag true and sends init directly. An instance of
			// a subclass declared in another assembly sets it false, so init goes to the native
			// PhotoItem implementation through SuperHandle, and InitializeHandle makes the result
			// this object's handle.
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init), "init");
			} else {
				InitializeHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init), "init");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public PhotoItem (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// Throws unconditionally, so a PhotoItem cannot be decoded from an archive.
			throw new InvalidOperationException ("Type does not conform to NSCoding");
		}

		/// <summary>
		/// Skips native initialization entirely and only decides the binding mode, leaving the
		/// handle for a derived constructor to set up.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PhotoItem (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native PhotoItem that already exists, such as one returned from a native call;
		/// no init message is sent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PhotoItem (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == SafeEraserUI1.Messaging.this_assembly;
		}

		/// <summary>
		/// The native value passes through as a raw pointer with no managed wrapper and no retain
		/// or release here, so whoever holds the IntPtr must keep the referenced object alive while
		/// it is used.
		/// </summary>
		public virtual IntPtr BaseObject {
			[Export ("baseObject")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selBaseObjectHandle);
				}
				return SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selBaseObjectHandle);
			}
			[Export ("setBaseObject:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBaseObject_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetBaseObject_Handle, value);
				}
			}
		}

		/// <summary>
		/// Exposed as CreateTime but bound to the native strCreateTime and setStrCreateTime:
		/// selectors. It carries a string, not a date value, so any parsing or formatting is left
		/// to callers.
		/// </summary>
		public virtual string CreateTime {
			[Export ("strCreateTime")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrCreateTimeHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrCreateTimeHandle));
			}
			[Export ("setStrCreateTime:")]
			set {
				// The NSString built from value is released right after the message, so the native
				// side must retain or copy it if it keeps the timestamp.
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrCreateTime_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrCreateTime_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		/// <summary>
		/// Read and written through the Double variants of the send helpers, so the native double
		/// return value and argument are marshalled as floating point rather than as a
		/// pointer-sized integer.
		/// </summary>
		public virtual double Duration {
			[Export ("duration")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.Double_objc_msgSend (this.Handle, selDurationHandle);
				}
				return SafeEraserUI1.Messaging.Double_objc_msgSendSuper (this.SuperHandle, selDurationHandle);
			}
			[Export ("setDuration:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_Double (this.Handle, selSetDuration_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_Double (this.SuperHandle, selSetDuration_Handle, value);
				}
			}
		}

		/// <summary>
		/// The getter sends isLoaded while the setter sends setLoaded:, following the Objective-C
		/// naming for Boolean properties; renaming one means keeping both selectors in step with
		/// the native class.
		/// </summary>
		public virtual bool Loaded {
			[Export ("isLoaded")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selIsLoadedHandle);
				}
				return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsLoadedHandle);
			}
			[Export ("setLoaded:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetLoaded_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetLoaded_Handle, value);
				}
			}
		}

		/// <summary>
		/// Pairs its getter and setter the same way Loaded does, using isLoading and setLoading:.
		/// The two flags are independent native properties, and nothing here keeps them consistent
		/// with each other.
		/// </summary>
		public virtual bool Loading {
			[Export ("isLoading")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.bool_objc_msgSend (this.Handle, selIsLoadingHandle);
				}
				return SafeEraserUI1.Messaging.bool_objc_msgSendSuper (this.SuperHandle, selIsLoadingHandle);
			}
			[Export ("setLoading:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_bool (this.Handle, selSetLoading_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetLoading_Handle, value);
				}
			}
		}

		/// <summary>
		/// Separate from Path; both are plain strings stored on the native object, and neither
		/// accessor checks that the path exists.
		/// </summary>
		public virtual string LocalPath {
			[Export ("localPath")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selLocalPathHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLocalPathHandle));
			}
			[Export ("setLocalPath:")]
			set {
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLocalPath_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLocalPath_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		/// <summary>
		/// Bound to strModifiedTime and setStrModifiedTime:; like CreateTime, it carries a
		/// preformatted string.
		/// </summary>
		public virtual string ModifiedTime {
			[Export ("strModifiedTime")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selStrModifiedTimeHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStrModifiedTimeHandle));
			}
			[Export ("setStrModifiedTime:")]
			set {
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStrModifiedTime_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStrModifiedTime_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		public virtual string Name {
			[Export ("name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNameHandle));
			}
			[Export ("setName:")]
			set {
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetName_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		public virtual string Path {
			[Export ("path")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSend (this.Handle, selPathHandle));
				}
				return NSString.FromHandle (SafeEraserUI1.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selPathHandle));
			}
			[Export ("setPath:")]
			set {
				IntPtr nsvalue = NSString.CreateNative (value);
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetPath_Handle, nsvalue);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetPath_Handle, nsvalue);
				}
				NSString.ReleaseNative (nsvalue);
			}
		}

		/// <summary>
		/// Marshalled as a C# int through the int send helpers; for example, setting 4096 passes
		/// 4096 unchanged as the setSize: argument.
		/// </summary>
		public virtual int Size {
			[Export ("size")]
			get {
				if (IsDirectBinding) {
					return SafeEraserUI1.Messaging.int_objc_msgSend (this.Handle, selSizeHandle);
				}
				return SafeEraserUI1.Messaging.int_objc_msgSendSuper (this.SuperHandle, selSizeHandle);
			}
			[Export ("setSize:")]
			set {
				if (IsDirectBinding) {
					SafeEraserUI1.Messaging.void_objc_msgSend_int (this.Handle, selSetSize_Handle, value);
				} else {
					SafeEraserUI1.Messaging.void_objc_msgSendSuper_int (this.SuperHandle, selSetSize_Handle, value);
				}
			}
		}

		#region Selectors
		/// <summary>
		/// Selector handles are registered once at type initialization and reused by every
		/// accessor, so each get or set costs one message send and no string lookup.
		/// </summary>
		static readonly IntPtr selBaseObjectHandle = Selector.GetHandle ("baseObject");
		static readonly IntPtr selDurationHandle = Selector.GetHandle ("duration");
		static readonly IntPtr selIsLoadedHandle = Selector.GetHandle ("isLoaded");
		static readonly IntPtr selIsLoadingHandle = Selector.GetHandle ("isLoading");
		static readonly IntPtr selLocalPathHandle = Selector.GetHandle ("localPath");
		static readonly IntPtr selNameHandle = Selector.GetHandle ("name");
		static readonly IntPtr selPathHandle = Selector.GetHandle ("path");
		static readonly IntPtr selSetBaseObject_Handle = Selector.GetHandle ("setBaseObject:");
		static readonly IntPtr selSetDuration_Handle = Selector.GetHandle ("setDuration:");
		static readonly IntPtr selSetLoaded_Handle = Selector.GetHandle ("setLoaded:");
		static readonly IntPtr selSetLoading_Handle = Selector.GetHandle ("setLoading:");
		static readonly IntPtr selSetLocalPath_Handle = Selector.GetHandle ("setLocalPath:");
		static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");
		static readonly IntPtr selSetPath_Handle = Selector.GetHandle ("setPath:");
		static readonly IntPtr selSetSize_Handle = Selector.GetHandle ("setSize:");
		static readonly IntPtr selSetStrCreateTime_Handle = Selector.GetHandle ("setStrCreateTime:");
		static readonly IntPtr selSetStrModifiedTime_Handle = Selector.GetHandle ("setStrModifiedTime:");
		static readonly IntPtr selSizeHandle = Selector.GetHandle ("size");
		static readonly IntPtr selStrCreateTimeHandle = Selector.GetHandle ("strCreateTime");
		static readonly IntPtr selStrModifiedTimeHandle = Selector.GetHandle ("strModifiedTime");
			#endregion
	}
}
