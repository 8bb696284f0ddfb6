using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using Xunit;

namespace SolleVex.Tests
{
    /// <summary>
    /// The program as a user runs it: its build output copied into a scratch folder with what a
    /// user adds there, started under Mono, and talked to as the web page does.
    /// </summary>
    sealed class Agent : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "SolleVex.Tests-" + Guid.NewGuid().ToString("N"));
        public int Port = 14820;
        private Process process;
        private WebSocket client;
        private readonly ConcurrentQueue<JObject> received = new ConcurrentQueue<JObject>();

        public Agent()
        {
            // The host's part: Windows has the Run key, Mono's registry lacks it until it is made.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            Directory.CreateDirectory(Dir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
        }

        public string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>
        /// The user's licence file and the /reboot run; settings with a free loopback port unless
        /// autoRun is null.
        /// </summary>
        public void Install(string autoRun)
        {
            File.WriteAllText(PathOf("RDNIDLib.DLW"), "TEST LICENCE 2026\nsecond line\n");
            if (autoRun != null)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                SoldeTo.Utility.Saveconfig(PathOf("SolmeRia.conf"), Port.ToString(), "/TDKWAgent", autoRun);
            }
            Assert.True(Run("/reboot").WaitForExit(20000));
        }

        public Process Run(string args = "")
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "SolleVex.exe " + args);
            info.WorkingDirectory = Dir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            // Read, so that the program never blocks on a full pipe.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public static bool Within(int seconds, Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
            {
                try
                {
                    if (condition())
                        return true;
                }
                catch (Exception)
                {
                    // A file still being written, or a server not yet listening.
                }
            }
            return false;
        }

        private static string RunValues
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run/values.xml"); }
        }

        /// <summary>
        /// The Run value "SolmeRia" as the program left it in Mono's registry, or null.
        /// </summary>
        public static string RunValue()
        {
            if (!File.Exists(RunValues))
                return null;
            XElement value = XDocument.Load(RunValues).Root.Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == "SolmeRia");
            return value == null ? null : value.Value;
        }

        public static void DeleteRunValues()
        {
            File.Delete(RunValues);
        }

        /// <summary>
        /// Connects as the web page does and returns the first message.
        /// </summary>
        public JObject Connect()
        {
            Assert.True(Within(30, () =>
            {
                client = new WebSocket("ws://127.0.0.1:" + Port + "/TDKWAgent");
                client.Log.Output = (data, file) => { };
                client.OnMessage += (sender, e) => received.Enqueue(JObject.Parse(e.Data));
                client.Connect();
                return client.ReadyState == WebSocketState.Open;
            }));
            return Find("AgentStatusE");
        }

        /// <summary>
        /// Another page that connects and leaves again, while this one stays.
        /// </summary>
        public void AnotherPageComesAndGoes()
        {
            WebSocket other = new WebSocket("ws://127.0.0.1:" + Port + "/TDKWAgent");
            other.Log.Output = (data, file) => { };
            bool greeted = false;
            other.OnMessage += (sender, e) => greeted = true;
            other.Connect();
            Assert.True(Within(15, () => greeted));
            other.Close();
            // The agent's side of the close runs after the close handshake.
            Thread.Sleep(1000);
        }

        public void Clear()
        {
            JObject dropped;
            while (received.TryDequeue(out dropped)) { }
        }

        public void Send(object command)
        {
            Clear();
            client.Send(JObject.FromObject(command).ToString());
        }

        /// <summary>
        /// The first message since the last Send or Clear with that Response that fits.
        /// </summary>
        public JObject Find(string response, Func<JObject, bool> fits = null)
        {
            JObject found = null;
            Assert.True(Within(15, () => (found = received.FirstOrDefault(m => (string)m["Response"] == response && (fits == null || fits(m)))) != null), "no " + response);
            return found;
        }

        public void Dispose()
        {
            if (client != null)
                client.Close();
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Dir, true);
        }
    }
}
