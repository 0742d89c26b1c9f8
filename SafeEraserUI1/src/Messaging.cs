/*
 * Typed wrappers over MonoMac's Runtime.objc_msgSend and objc_msgSendSuper, one for each mix of
 * return and argument types. A name reads return type, send kind, then argument types in order, so
 * void_objc_msgSend_Int64_IntPtr returns nothing and passes a long followed by a pointer. The
 * generated binding classes use the plain send on Handle when IsDirectBinding is true, and the
 * super send on SuperHandle otherwise. Object arguments go as their Handle, null objects as
 * IntPtr.Zero, and strings as native NSString pointers that the caller creates and releases.
 */
using System;
using MonoMac.ObjCRuntime;

namespace SafeEraserUI1 {
	// The message sends of this binding. Each goes to the Objective-C runtime's objc_msgSend, or
	// objc_msgSendSuper for the superclass's implementation.
	static class Messaging {
		/// <summary>
		/// Bindings compare their runtime type's assembly with this value. A subclass from another
		/// assembly differs and switches to the super sends, so the message reaches the superclass
		/// implementation rather than the subclass's own override.
		/// </summary>
		static internal System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;

		/// <summary>
		/// Used by the init constructors: the pointer that init returns becomes the wrapper's
		/// handle through InitializeHandle.
		/// </summary>
		public static IntPtr IntPtr_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSend<IntPtr> (receiver, selector);
		}

		public static IntPtr IntPtr_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSendSuper<IntPtr> (receiver, selector);
		}

		/// <summary>
		/// Returns a pointer and passes one; the caller decides whether the result is an object to
		/// wrap.
		/// </summary>
		public static IntPtr IntPtr_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			return Runtime.objc_msgSend<IntPtr> (receiver, selector, arg1);
		}

		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			return Runtime.objc_msgSendSuper<IntPtr> (receiver, selector, arg1);
		}

		/// <summary>
		/// The generic argument sets how the return value is read, so each return type needs its
		/// own pair of wrappers.
		/// </summary>
		public static bool bool_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSend<bool> (receiver, selector);
		}

		public static bool bool_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSendSuper<bool> (receiver, selector);
		}

		public static int int_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSend<int> (receiver, selector);
		}

		public static int int_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSendSuper<int> (receiver, selector);
		}

		public static Int64 Int64_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSend<Int64> (receiver, selector);
		}

		public static Int64 Int64_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSendSuper<Int64> (receiver, selector);
		}

		public static Double Double_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSend<Double> (receiver, selector);
		}

		public static Double Double_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			return Runtime.objc_msgSendSuper<Double> (receiver, selector);
		}

		/// <summary>
		/// The void forms discard any return value; setters and finish notices use them.
		/// </summary>
		public static void void_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			Runtime.objc_msgSend (receiver, selector);
		}

		public static void void_objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		{
			Runtime.objc_msgSendSuper (receiver, selector);
		}

		/// <summary>
		/// Carries a single object handle, as compressAllImageFinish: and
		/// setCSharpImageCompressDelegate: do; a null delegate is sent as IntPtr.Zero.
		/// </summary>
		public static void void_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			Runtime.objc_msgSend (receiver, selector, arg1);
		}

		public static void void_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1);
		}

		/// <summary>
		/// Value arguments pass as their C# types, which must match the native method's parameter
		/// types, since the send itself checks nothing.
		/// </summary>
		public static void void_objc_msgSend_bool (IntPtr receiver, IntPtr selector, bool arg1)
		{
			Runtime.objc_msgSend (receiver, selector, arg1);
		}

		public static void void_objc_msgSendSuper_bool (IntPtr receiver, IntPtr selector, bool arg1)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1);
		}

		public static void void_objc_msgSend_int (IntPtr receiver, IntPtr selector, int arg1)
		{
			Runtime.objc_msgSend (receiver, selector, arg1);
		}

		public static void void_objc_msgSendSuper_int (IntPtr receiver, IntPtr selector, int arg1)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1);
		}

		public static void void_objc_msgSend_Int64 (IntPtr receiver, IntPtr selector, Int64 arg1)
		{
			Runtime.objc_msgSend (receiver, selector, arg1);
		}

		public static void void_objc_msgSendSuper_Int64 (IntPtr receiver, IntPtr selector, Int64 arg1)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1);
		}

		public static void void_objc_msgSend_Double (IntPtr receiver, IntPtr selector, Double arg1)
		{
			Runtime.objc_msgSend (receiver, selector, arg1);
		}

		public static void void_objc_msgSendSuper_Double (IntPtr receiver, IntPtr selector, Double arg1)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1);
		}

		/// <summary>
		/// The multi-argument forms keep the selector's argument order: arg1 fills the first colon
		/// of the selector, arg2 the second.
		/// </summary>
		public static void void_objc_msgSend_int_int (IntPtr receiver, IntPtr selector, int arg1, int arg2)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSendSuper_int_int (IntPtr receiver, IntPtr selector, int arg1, int arg2)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSend_IntPtr_int (IntPtr receiver, IntPtr selector, IntPtr arg1, int arg2)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSendSuper_IntPtr_int (IntPtr receiver, IntPtr selector, IntPtr arg1, int arg2)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSend_IntPtr_int_int (IntPtr receiver, IntPtr selector, IntPtr arg1, int arg2, int arg3)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSendSuper_IntPtr_int_int (IntPtr receiver, IntPtr selector, IntPtr arg1, int arg2, int arg3)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSend_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSendSuper_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2);
		}

		public static void void_objc_msgSend_IntPtr_IntPtr_int (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, int arg3)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSendSuper_IntPtr_IntPtr_int (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, int arg3)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSend_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSendSuper_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2, arg3);
		}

		public static void void_objc_msgSend_IntPtr_IntPtr_int_int (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, int arg3, int arg4)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2, arg3, arg4);
		}

		public static void void_objc_msgSendSuper_IntPtr_IntPtr_int_int (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, int arg3, int arg4)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2, arg3, arg4);
		}

		/// <summary>
		/// Sends a size with a pointer, as compressImageFinish:photoPath: and the two single-image
		/// finish selectors do; the pointer is either a converted string or a PhotoItem handle.
		/// </summary>
		public static void void_objc_msgSend_Int64_IntPtr (IntPtr receiver, IntPtr selector, Int64 arg1, IntPtr arg2)
		{
			Runtime.objc_msgSend (receiver, selector, arg1, arg2);
		}

		/// <summary>
		/// The same arguments sent through SuperHandle, for bindings whose type comes from another
		/// assembly.
		/// </summary>
		public static void void_objc_msgSendSuper_Int64_IntPtr (IntPtr receiver, IntPtr selector, Int64 arg1, IntPtr arg2)
		{
			Runtime.objc_msgSendSuper (receiver, selector, arg1, arg2);
		}
	}
}
