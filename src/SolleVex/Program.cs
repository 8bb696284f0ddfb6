/*
 * Writes a marker file holding the product name and version when started with "/reboot", and
 * otherwise starts the app only if that marker exists. A named mutex keeps the app to a single
 * running instance, and FrmAbout is then run as the main form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
namespace SolleVex
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // The match is exact and case-sensitive, so "/Reboot" or "-reboot" falls through to
            // the normal start path.
            if (Array.Exists(args, s => s.Equals("/reboot")))
            {
                // File.Create overwrites any existing marker, so the file only ever holds the
                // latest name and version.
                using (FileStream fs = File.Create(Application.StartupPath + "\\" + "SolmeRia.ini"))
                {
                    Byte[] DT = new UTF8Encoding(true).GetBytes(SoldeTo.Utility.GetProductname() + " " + SoldeTo.Utility.GetProductVersion());
                    fs.Write(DT, 0, DT.Length);
                    fs.Close(); 
                    fs.Dispose();
                }
            }
            else
            {
                // Without the marker the program exits silently, with no message.
                if (!File.Exists(Application.StartupPath + "\\" + "SolmeRia.ini"))
                    return;

                bool newMutexCreated;
                // The first process creates and owns the named mutex; any later process gets
                // newMutexCreated false and stops after the warning.
                Mutex m = new Mutex(true, "TDKW_Agent", out newMutexCreated);
                if (!newMutexCreated)
                {
                    MessageBox.Show(Application.ProductName + " is running." + "Can not open again !", Application.ProductName + " - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // A missing vendor file closes and disposes the form in its constructor, and then
                // the program simply ends.
                FrmAbout form = new FrmAbout();
                if (!form.IsDisposed)
                    Application.Run(form);
                // Keeps the mutex reachable until Run returns, so garbage collection cannot
                // release it while the form is open.
                GC.KeepAlive(m);
            }
        }

    }
}
