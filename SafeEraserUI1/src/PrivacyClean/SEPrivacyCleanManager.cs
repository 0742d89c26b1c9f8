using System;
using MonoMac.ObjCRuntime;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.CoreGraphics;

namespace SafeEraser.PrivacyClean {
	// @interface SEPrivacyCleanManager : NSObject
	[BaseType (typeof(NSObject))]
	interface SEPrivacyCleanManager {
		// -(void)addPrivacyItem:(id)anItem inCategory:(enum PrivacyCategory)ownedCategory;
		[Export ("addPrivacyItem:inCategory:")]
		void AddPrivacyItem (NSObject anItem, PrivacyCategory ownedCategory);

		// -(void)asyncTask:(SEAsyncTask * _Nonnull)task taskFinished:(SETaskProgress * _Nonnull)progress;
		[Export ("asyncTask:taskFinished:")]
		void TaskFinished (SafeEraser.Wipe.SEAsyncTask task, SafeEraser.Wipe.SETaskProgress progress);

		// -(void)asyncTask:(SEAsyncTask * _Nonnull)task progressChanged:(SETaskProgress * _Nonnull)progress;
		[Export ("asyncTask:progressChanged:")]
		void TaskProgressChanged (SafeEraser.Wipe.SEAsyncTask task, SafeEraser.Wipe.SETaskProgress progress);

		// @property (nonatomic, unsafe_unretained) SEPrivacyCleanManagerDelegate * _Nullable Delegate;
		[NullAllowed]
		[Export ("delegate")]
		SEPrivacyCleanManagerDelegate Delegate { set; }
	}
}
