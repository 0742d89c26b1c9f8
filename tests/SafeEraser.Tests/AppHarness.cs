using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using MonoMac.ObjCRuntime;
using Xunit;

namespace SafeEraser.Tests
{
    /// <summary>
    /// What the tests share: device folders made from the sample device, and the lines the native
    /// side prints, waited for as a user watching the UI would. The app's tests run one at a time
    /// (collection "App"), since the device listener and HOME are the process's.
    /// </summary>
    public class AppHarness : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "se-tests-" + Guid.NewGuid().ToString("N"));
        readonly List<KeyValuePair<IntPtr, string>> m_lines = new List<KeyValuePair<IntPtr, string>>();

        /// <summary>Runs on the printing thread for every line, e.g. to cancel a task midway.</summary>
        public Action<string> OnLine;

        public AppHarness()
        {
            Directory.CreateDirectory(Root);
            Runtime.Printed += Printed;
        }

        public virtual void Dispose()
        {
            Runtime.Printed -= Printed;
            Directory.Delete(Root, true);
        }

        public static string SampleDevice
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "devices")))
                    dir = Path.GetDirectoryName(dir);
                return Directory.GetDirectories(Path.Combine(dir, "stubs", "devices"))[0];
            }
        }

        /// <summary>
        /// Copies the sample device to folder (under Root), with device.json's top-level fields
        /// set as given and the apps' last use moved to now, so only the game stays unused.
        /// </summary>
        public string MakeDevice(string folder, params (string key, JsonNode value)[] facts)
        {
            string to = Path.Combine(Root, folder);
            Copy(SampleDevice, to);
            string json = Path.Combine(to, "device.json");
            JsonNode device = JsonNode.Parse(File.ReadAllText(json));
            foreach (JsonNode app in device["apps"].AsArray())
                if ((string)app["bundleId"] != "com.example.game")
                    app["lastUsed"] = DateTime.Now.ToString("s");
            foreach (var fact in facts)
                device[fact.key] = fact.value;
            File.WriteAllText(json, device.ToJsonString());
            return to;
        }

        public static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        void Printed(IntPtr receiver, string line)
        {
            lock (m_lines)
            {
                m_lines.Add(new KeyValuePair<IntPtr, string>(receiver, line));
                Monitor.PulseAll(m_lines);
            }
            if (OnLine != null)
                OnLine(line);
        }

        public void Clear()
        {
            lock (m_lines)
                m_lines.Clear();
        }

        /// <summary>
        /// Waits until a line printed since the last Clear matches pattern, and returns all of them
        /// (only those of receiver, when it is given).
        /// </summary>
        public string WaitFor(string pattern, IntPtr receiver = default(IntPtr))
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            lock (m_lines)
            {
                while (true)
                {
                    string text = string.Join("\n", m_lines.Where(l => receiver == IntPtr.Zero || l.Key == receiver).Select(l => l.Value));
                    if (Regex.IsMatch(text, pattern))
                        return text;
                    Assert.True(DateTime.Now < end, "no " + pattern + " in:\n" + text);
                    Monitor.Wait(m_lines, 200);
                }
            }
        }

        /// <summary>The first group of pattern in text, as a console object: #N.</summary>
        public static string Handle(string text, string pattern)
        {
            Match match = Regex.Match(text, pattern);
            Assert.True(match.Success, "no " + pattern + " in:\n" + text);
            return "#" + match.Groups[1].Value;
        }
    }
}
