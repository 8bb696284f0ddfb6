/*
 * Holds application-wide helpers: tray icon handles built from embedded bitmaps, a writable handle
 * to the current user's Run registry key, the version string, and a four-line "Key:Value" config
 * file. Createconfig writes defaults, and Saveconfig writes given values in the same layout.
 * Readconfig parses the file into global.glport, global.glpath and global.glAutoRunApp, and
 * rewrites it through Saveconfig when the stored version differs from the running one.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Text;

using Microsoft.Win32;
using SolleVex;

namespace SoldeTo
{
    class Utility
    {

        /// <summary>
        /// Defaults that Createconfig writes for the Path and Port lines.
        /// </summary>
        public const string path = "/TDKWAgent";
        public const int port = 14820;
        public const string appfileName = "SolmeRia";

        /// <summary>
        /// Each bitmap is turned into an icon handle once, when the class is first used.
        /// </summary>
        public static IntPtr Normal_32x32 = SolleVex.Properties.Resources.PRIROVEXAgen_HawkEye_32x32.GetHicon();
        public static IntPtr Error_32x32 = SolleVex.Properties.Resources.PRIROVEXAgen_HawkEye_Error_32x32.GetHicon();
        public static IntPtr Online_32x32 = SolleVex.Properties.Resources.PRIROVEXAgen_HawkEye_Online_32x32.GetHicon();
        public static IntPtr Pause_32x32 = SolleVex.Properties.Resources.PRIROVEXAgen_HawkEye_Pause_32x32.GetHicon();

        /// <summary>
        /// Opened writable when the type is initialized, so the current user's Run entries can be
        /// changed through this key.
        /// </summary>
        public static RegistryKey registry = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

        public static string GetProductname()
        {
            return Application.ProductName;
        }

        public static string GetProductVersion()
        {
            System.Reflection.AssemblyName aName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            string versionName = "";
            versionName += aName.Version.Major + "." + aName.Version.Minor + "." + aName.Version.Build;
            if (aName.Version.Revision != 0)
            {
                versionName += " rc" + aName.Version.Revision;
            }
            return versionName;
        }

        public static void Readconfig(string fileName)
        {
            try
            {
                int i = 0;
                string[] array = new string[5];
                using (StreamReader sr = File.OpenText(fileName))
                {
                    while (i < array.Length && (array[i] = sr.ReadLine()) != null)
                    {
                        i++;
                    }
                    
                    // The reader is closed here so that Saveconfig below can recreate the same
                    // file.
                    sr.Close();
                    sr.Dispose();

                    // Each value is the second colon-separated field, so any text after a second
                    // colon is dropped. If the product name differs, the globals are left
                    // untouched.
                    string[] str_Productname = array[0].Split(':');
                    if (str_Productname[0] == Application.ProductName)
                    {
                        if (str_Productname[1] == GetProductVersion())
                        {
                            string[] aryUPort = array[1].Split(':');
                            global.glport = int.Parse(aryUPort[1]);
                            string[] aryUPath = array[2].Split(':');
                            global.glpath = aryUPath[1];
                            string[] aryUAutoRun = array[3].Split(':');
                            global.glAutoRunApp = int.Parse(aryUAutoRun[1]);
                        }
                        else
                        {
                            // The stored version differs from the running one. The values are
                            // still loaded, and then the file is rewritten so that its header
                            // carries the current version.
                            string[] strC_Port = array[1].Split(':');
                            global.glport = int.Parse(strC_Port[1]);
                            string[] strC_Path = array[2].Split(':');
                            global.glpath = strC_Path[1];
                            string[] strC_AutoRun = array[3].Split(':');
                            global.glAutoRunApp = int.Parse(strC_AutoRun[1]);
                            Saveconfig(fileName, strC_Port[1], strC_Path[1], strC_AutoRun[1]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Missing files, missing lines or colons, and non-numeric values all end up here
                // and are only printed, leaving any globals already set before the failure.
                Console.WriteLine(e.ToString());
            }
        }

        public static void Createconfig(string fileName)
        {
            try
            {
                using (FileStream fs = File.Create(fileName))
                {
                    // UTF8Encoding(true).GetBytes emits no byte order mark, so the file starts
                    // with the header text. Lines are joined by CRLF, with no trailing newline.
                    Byte[] title = new UTF8Encoding(true).GetBytes(GetProductname() + ":" + GetProductVersion());
                    fs.Write(title, 0, title.Length);
                    byte[] ports = new UTF8Encoding(true).GetBytes("\r\nPort:" + port);
                    fs.Write(ports, 0, ports.Length);
                    byte[] path = new UTF8Encoding(true).GetBytes("\r\nPath:" + Utility.path);
                    fs.Write(path, 0, path.Length);
                    byte[] autoRun= new UTF8Encoding(true).GetBytes("\r\nAutoRunApp:1");
                    fs.Write(autoRun, 0, autoRun.Length);
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public static void Saveconfig(string fileName, string Port, string Path,string autoRunbit)
        {
            try
            {
                // Overwrites any existing file with the layout Readconfig expects, storing the
                // values as given without checking them.
                using (FileStream fs = File.Create(fileName))
                {
                    Byte[] title = new UTF8Encoding(true).GetBytes(GetProductname() + ":" + GetProductVersion());
                    fs.Write(title, 0, title.Length);
                    byte[] ports = new UTF8Encoding(true).GetBytes("\r\nPort:" + Port);
                    fs.Write(ports, 0, ports.Length);
                    byte[] path = new UTF8Encoding(true).GetBytes("\r\nPath:" + Path);
                    fs.Write(path, 0, path.Length);
                    byte[] autoRun = new UTF8Encoding(true).GetBytes("\r\nAutoRunApp:" + autoRunbit);
                    fs.Write(autoRun, 0, autoRun.Length);
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
    }
}
