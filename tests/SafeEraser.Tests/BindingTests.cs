/*
 * Checks the bindings in both directions. One test calls a bound method on SEScanManagerUI and
 * captures what the native side prints through Runtime.Printed. The other sends a native message
 * from UserConsole and reads what the app's CSharpScanDelegate subclass recorded. The printed line
 * embeds the argument's handle, so the expected text is built from result.Handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MonoMac.AppKit;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using SafeEraser.Scan;
using SafeEraserCocoa;
using Xunit;

namespace SafeEraser.Tests
{
    /// <summary>
    /// The bindings (001) joined to the native side: C# calls reach it as messages, and its
    /// messages reach the app's overrides of the protocol classes.
    /// </summary>
    public class BindingTests
    {
        /// <summary>
        /// Records the arguments of its one callback so the test can assert them right after
        /// UserConsole.Execute returns, which relies on the send reaching this override before
        /// Execute returns.
        /// </summary>
        class ScanDelegate : CSharpScanDelegate
        {
            public readonly List<int> m_types = new List<int>();
            public string m_scanPath;

            public override void ScanDeletedData(NSArray dataTypes, string scanPath)
            {
                // Each array element is a native object pointer, wrapped in an NSNumber to read
                // its integer; with the test's [1,4], m_types ends as 1 then 4.
                for (uint i = 0; i < dataTypes.Count; i++)
                    m_types.Add(new NSNumber(dataTypes.ValueAt(i)).IntValue);
                m_scanPath = scanPath;
            }
        }

        [Fact]
        public void BindingCallReachesTheNativeSide()
        {
            var ui = new SEScanManagerUI();
            var result = new SEScanResult();
            result.Result = ScanTaskResult.kScanResult_Success;
            result.ProgressPercentage = 100;
            var lines = new List<string>();
            // Printed reports every native print, so this filter keeps only lines whose receiver
            // is this ui instance.
            Action<IntPtr, string> printed = (receiver, line) => { if (receiver == ui.Handle) lines.Add(line); };
            Runtime.Printed += printed;
            try {
                ui.ScanDeletedDataFinish(result);
            } finally {
                // Unsubscribing in finally stops the handler collecting lines in later tests even
                // if the call throws.
                Runtime.Printed -= printed;
            }
            Assert.Equal(new[] { "-[SEScanManagerUI scanDeletedDataFinish:] SEScanResult#" + result.Handle + " {result: 1, progress: 100}" }, lines);
        }

        [Fact]
        public void NativeSendReachesTheAppsOverride()
        {
            var ui = new SEScanManagerUI();
            var scan = new ScanDelegate();
            ui.CSharpScanDelegate = scan;
            string scanPath = Path.Combine(Path.GetTempPath(), "scan");

            UserConsole.Execute("#" + ui.Handle + ".cSharpScanDelegate scanDeletedDataWithDataTypes:scanPath: [1,4] \"" + scanPath + "\"");

            Assert.Equal(new[] { (int)ScanDataType.SE_Contact, (int)ScanDataType.SE_CallHistory }, scan.m_types);
            Assert.Equal(scanPath, scan.m_scanPath);
        }
    }
}
