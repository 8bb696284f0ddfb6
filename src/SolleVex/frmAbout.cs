/*
 * Runs the agent's main window, which mostly stays hidden in the tray. The constructor checks the
 * reader DLLs, loads the config, syncs the autorun registry value and starts a WebSocket server on
 * a background task; that task hides the window about 6 s later. When the form is first shown it
 * starts a PC/SC reader-list monitor. The monitor's callback is moved to the UI thread, filtered
 * to real status changes, and UpdateReaderState turns each change into card-status labels, tray
 * icons and calls on the connected IDCardService session. With auto-read on, a powered card pauses
 * the monitor, runs ReaderActions to connect and push the card data to the page, then resumes
 * monitoring. A timer tick copies the shared global flags onto the labels and tray icon, and exits
 * the program when SolmeRia.ini is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SpringCard.PCSC;
using static PcscDiag2.Settings;
using static RDNIDLib.RDDll;
using webSocketBehavior;
using SoldeTo;
using WaitWnd;
using WebSocketSharp.Server;
using MyThreading;
using SolleVex;

namespace SolleVex
{
    public partial class FrmAbout : Form
    {
        /// <summary>
        /// Wait window shown only when StartWebsocket is called with false, and closed 2 s after
        /// the server start.
        /// </summary>
        private WaitWndFun waitForm = new WaitWndFun();
        /// <summary>
        /// While true, UpdateReaderState ignores every status change.
        /// </summary>
        private bool waitmessegebox = false;

        /// <summary>
        /// Current server; StartWebsocket stops and replaces it, and the Exit menu stops it before
        /// quitting.
        /// </summary>
        public WebSocketServer _ws;
        /// <summary>
        /// Session handed over by the server's initializer when a client connects; set to null at
        /// each restart, so it stays null until the next connection.
        /// </summary>
        private IDCardService _serviceIDCard;
        /// <summary>
        /// Monitor owned by this form; StartReaderMonitor replaces it and also publishes it as
        /// global.gl_reader_list.
        /// </summary>
        private SCardReaderList reader_list;
        /// <summary>
        /// Inspection window toggled from the logo's context menu while Ctrl is held.
        /// </summary>
        private FrmInspection frmSetting = new FrmInspection();
        private FrmLoading frmLoading = new FrmLoading();

        /// <summary>
        /// 24-hour time stamp used in console log lines.
        /// </summary>
        private const string NowFormat = "HH:mm:ss";

        /// <summary>
        /// Reader kind indices, picked per reader name in UpdateReaderList.
        /// </summary>
        private const int ReaderImageGeneric = 0;
        private const int ReaderImageContactless = 1;
        private const int ReaderImageContact = 2;
        private const int ReaderImageSimSam = 3;

        /// <summary>
        /// Status indices, picked per reader state in UpdateReaderState.
        /// </summary>
        private const int StatusImageUnknown = 0;
        private const int StatusImageError = 1;
        private const int StatusImageUnavailable = 2;
        private const int StatusImageAbsent = 3;
        private const int StatusImagePresent = 4;
        private const int StatusImageMute = 5;
        private const int StatusImageExclusive = 6;
        private const int StatusImageInUse = 7;

        /// <summary>
        /// Orders reader names in four steps: names starting with SpringCard first, then by
        /// trailing reader number, then by slot kind, then by plain string comparison. Example:
        /// 'SpringCard X Contactless 0' sorts before 'SpringCard X Contact 0' because both have
        /// prefix rank 0 and number 0, and their slots rank 2 and 3. Both sort before 'Other 0'.
        /// </summary>
        class ReaderComparer : IComparer<string>
        {
            /// <summary>
            /// Only for names starting with SpringCard, cuts the name at the last occurrence of the
            /// first slot keyword found; any other name comes back unchanged. Example: 'SpringCard
            /// X Contactless 0' becomes 'SpringCard X'.
            /// </summary>
            public static string ReaderName(string s)
            {
                if (s.StartsWith("SpringCard"))
                {
                    if (s.Contains(" Nfc"))
                        s = s.Substring(0, s.LastIndexOf(" Nfc"));
                    else if (s.Contains(" Rfid"))
                        s = s.Substring(0, s.LastIndexOf(" Rfid"));
                    else if (s.Contains(" Contactless"))
                        s = s.Substring(0, s.LastIndexOf(" Contactless"));
                    else if (s.Contains(" Contact"))
                        s = s.Substring(0, s.LastIndexOf(" Contact"));
                    else if (s.Contains(" SAM"))
                        s = s.Substring(0, s.LastIndexOf(" SAM"));
                }

                return s;
            }

            /// <summary>
            /// Parses the text after the last space as an integer. Returns -1 when there is no
            /// space or that text is not a number. Example: 'Reader 12' gives 12, while 'Reader A'
            /// and 'Reader 12 ' both give -1.
            /// </summary>
            public static int ReaderNumber(string s)
            {
                int n = -1;

                int index = s.LastIndexOf(' ');
                if (index >= 0)
                {
                    s = s.Substring(index + 1);
                    try
                    {
                        n = Int32.Parse(s);
                    }
                    catch (Exception)
                    {
                        n = -1;
                    }
                }

                return n;
            }

            /// <summary>
            /// Ranks the slot kind for sorting: Nfc 0, Rfid 1, Contactless 2, Contact 3, SAM 4,
            /// anything else 10. ' Contactless' must be tested before ' Contact', because every
            /// name that contains the first also contains the second.
            /// </summary>
            public static int ReaderSlot(string s)
            {
                if (s.Contains(" Nfc"))
                    return 0;
                else if (s.Contains(" Rfid"))
                    return 1;
                else if (s.Contains(" Contactless"))
                    return 2;
                else if (s.Contains(" Contact"))
                    return 3;
                if (s.Contains(" SAM "))
                    return 4;
                else
                    return 10;
            }

            /// <summary>
            /// Each step returns as soon as the two names differ, so later keys only break ties
            /// left by earlier ones.
            /// </summary>
            public int Compare(string x, string y)
            {
                // SpringCard readers first, then generic readers
                int sx = x.StartsWith("SpringCard") ? 0 : 1;
                int sy = y.StartsWith("SpringCard") ? 0 : 1;
                if (sx != sy)
                    return sx - sy;

                // 2. Reader number, if any
                sx = ReaderNumber(x);
                sy = ReaderNumber(y);
                if (sx != sy)
                    return sx - sy;

                // 3. Slot number, if any
                sx = ReaderSlot(x);
                sy = ReaderSlot(y);
                if (sx != sy)
                    return sx - sy;

                // Final tie-break for names that share prefix, reader number and slot rank.
                return x.CompareTo(y);
            }
        }

        private bool started;
        /// <summary>
        /// Started when a powered card is seen with auto-read on and the page online; stopped when
        /// the card is removed or the card connect fails.
        /// </summary>
        private MyTimer _myTimer = new MyTimer();

        public FrmAbout()
        {
            InitializeComponent();
            // Clears the placeholder text on the license update label.
            this.lbLoadlicense.Text = "";
            //--- window size ---
            this.MaximumSize = new Size(585, 320);

            // Places the window at the bottom right of the primary screen's working area with a 4
            // px gap; StartPosition is Manual, so these values are kept. Example: a 1920x1040
            // working area and the 585x320 window give Left 1331 and Top 716.
            this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 4;
            this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 4;

            // Registers this form in the shared global class.
            global.formMain = this;
            // Product name plus version becomes the window title, the header label and the tray
            // tooltip.
            global.AppName = Utility.GetProductname() + " " + Utility.GetProductVersion();
            this.Text = global.AppName;
            this.lbProgramsname.Text = global.AppName;
            this.PRIROVEXAgenNotiIcon.Text = global.AppName;

            //偵測ZD DLL
            if (!File.Exists(Application.StartupPath + "\\RDNIDLibW.DLL"))
            {
                // Each missing file shows a warning and calls Close, so none of the library,
                // config, registry or server setup below runs.
                MessageBox.Show("RDNIDLibW.DLL not found", Utility.GetProductname() + " - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            else if (!File.Exists(Application.StartupPath + "\\ZDLib.DLL"))
            {
                MessageBox.Show("ZDLib.DLL not found", Utility.GetProductname() + " - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            else if (!File.Exists(Application.StartupPath + "\\RDNIDLib.DLW"))
            {
                MessageBox.Show("RDNIDLib.DLW not found", Utility.GetProductname() + " - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            else
            {
                //打開DLL
                RDNIDLib.RDDll.OpenNIDLib(Application.StartupPath + "\\RDNIDLib.DLW");


                // The library must be open before its software and license info is read into the
                // labels. CloseNIDLib in FormClosed and the license update both pair with this
                // open.
                lbSoftwareinfo.Text = RDNIDLib.RDDll.GetSoftwareInfoRD();
                lbZDLibinfo.Text = RDNIDLib.RDDll.getSoftwareInfoZD();
                lbLicenseinfo.Text = RDNIDLib.RDDll.GetLicenseInfoRD();

                // Both branches end in Readconfig, so the global settings (port, path, autorun)
                // are loaded before anything below reads them. A missing file is created first.
                string configpath = Application.StartupPath + "\\SolmeRia.conf";
                if (!File.Exists(configpath))
                {
                    Utility.Createconfig(configpath);
                    Utility.Readconfig(configpath);
                }
                else
                {
                    Utility.Readconfig(configpath);
                }


                //轉換圖標在這個主程式啟動時，先關閉。
                global.Autoread = false;
                // Port comes from the config just read; the timer refreshes this label on every
                // tick.
                lbPort.Text = global.glport.ToString();

                //單機版-啟用開機啟動
                // The Run value holds the quoted executable path. The quotes keep paths with
                // spaces intact when Windows starts the program.
                string oldstartpath = (string)Utility.registry.GetValue(Utility.GetProductname());
                string StartPath = "\"" + Application.ExecutablePath + "\"";
                // When glAutoRunApp is 1, the Run value is written if it is missing or points
                // elsewhere. When it is 0, the value is deleted if present. Any other value leaves
                // the registry as it is.
                if (global.glAutoRunApp == 1)
                {
                    if (oldstartpath == null)
                    {
                        Utility.registry.SetValue(Utility.GetProductname(), StartPath);
                    }
                    else
                    {
                        if (oldstartpath != StartPath)
                        {
                            Utility.registry.SetValue(Utility.GetProductname(), StartPath);
                        }
                    }
                }
                else if (global.glAutoRunApp == 0)
                {
                    if (oldstartpath != null)
                    {
                        Utility.registry.DeleteValue(Utility.GetProductname());
                    }
                }
                //單機版
                var StartWsT = new Task(() => StartWebsocket(true));
                // Runs on a pool task because StartWebsocket waits about 6 s. Passing true skips
                // the wait window and hides this form at the end.
                StartWsT.Start();
            }
        }
        // ---------------------

        public void StartWebsocket(bool CloseWindows)
        {
            // Start time for the two fixed waits below; the difference of two TickCount values
            // gives elapsed milliseconds.
            int counter = System.Environment.TickCount;
            string errMsg = "";

            // The old session is dropped and the old server stopped before a new one is created on
            // global.glport.
            _serviceIDCard = null;
            if (_ws != null)
            {
                _ws.Stop();
            }
            // Only a call with false shows the wait window, owned by global.formSetting.
            if (!CloseWindows)
                waitForm.Show(global.formSetting);

            try
            {
                _ws = new WebSocketServer(global.glport, false);
                // The initializer runs for each new session and stores that session in three
                // places, so the last client to connect is the one every later call reaches.
                _ws.AddWebSocketService<IDCardService>(global.glpath, obj =>
                {
                    _serviceIDCard = obj;
                    global.gl_serviceIDCard = obj;
                    SocketBehavior.Utils.IDCardSer = obj;
                });
                _ws.Start();
                // Waits until 2 s after the start before closing the wait window, then until 6 s
                // before hiding the form. Example: if Start returns after 300 ms, the loops sleep
                // about 1700 ms and then 4000 ms more.
                while (System.Environment.TickCount - counter < 2000)
                    Thread.Sleep(100);

                if (!CloseWindows)
                    waitForm.Close();
                while (System.Environment.TickCount - counter < 6000)
                    Thread.Sleep(100);

                if (CloseWindows)
                {
                    // Hide must run on the UI thread, but this path runs on the task thread, so
                    // the call is queued with BeginInvoke.
                    this.BeginInvoke(new Action(() =>
                    {
                        this.Hide();
                    }));
                }
            }
            catch (Exception e)
            {
                // Any failure while creating or starting the server is shown in a box, and the
                // wait window is closed.
                MessageBox.Show(e.Message, Utility.GetProductname() + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                waitForm.Close();
            }
            
        }

        /// <summary>
        /// Stops the current server but keeps the reference, so a later StartWebsocket stops it
        /// again before replacing it.
        /// </summary>
        public void StopWebsocket()
        {
            if (_ws != null)
            {
                _ws.Stop();
            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reader monitoring begins once the window handle exists, which the callback needs for
        /// InvokeRequired and BeginInvoke.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            StartReaderMonitor();
        }

        /// <summary>
        /// Minimizing hides the window, leaving only the tray icon.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Runs only when the close was not cancelled: the monitor is stopped and released, and the
        /// card library is closed.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (reader_list != null)
            {
                reader_list.StopMonitor();
                reader_list = null;
            }
            CloseNIDLib();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is turned into a hide, so the agent keeps running in the tray. Closes
            // from Application.Exit or a Windows shutdown go through to FormClosed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Tray 'About' item: shows the hidden window, or brings it to the front when it is already
        /// visible.
        /// </summary>
        private void PRIROVEXServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                this.Show();
            }
            else
            {
                Activate();
            } 
        }

        /// <summary>
        /// Replaces any running monitor with a new one for the configured scope and reader group,
        /// and registers ReaderListChanged as its callback.
        /// </summary>
        private void StartReaderMonitor()
        {
            if (reader_list != null)
            {
                reader_list.StopMonitor();
                reader_list = null;
            }

            // Builds a readable label such as 'User scope, All readers'. The group is compared in
            // its double-NUL terminated multi-string form.
            string scope_name = "";
            switch (ContextScope)
            {
                case SCARD.SCOPE_USER:
                    scope_name += "User scope";
                    break;

                case SCARD.SCOPE_SYSTEM:
                    scope_name += "System scope";
                    break;

                default:
                    scope_name += "Scope=" + ContextScope.ToString();
                    break;
            }
            scope_name += ", ";
            if (ListGroup.Equals("SCard$AllReaders\0\0"))
                scope_name += "All readers";
            else if (ListGroup.Equals("SCard$DefaultReaders\0\0"))
                scope_name += "Default readers";
            else
                scope_name += ListGroup;

            reader_list = new SCardReaderList(ContextScope, ListGroup);
            reader_list.StartMonitor(ReaderListChanged);

            // Shared through global so other code reaches the same monitor instance.
            global.gl_reader_list = reader_list;

        }

        /*
		 * Reader List callback methods
		 */

        private delegate void ReaderListChangedInvoker(string ReaderName, uint ReaderState, CardBuffer CardAtr);

        /// <summary>
        /// Last status string that reached UpdateReaderState; repeats of it are dropped. Set to an
        /// empty string on EMPTY and when no reader remains, so the next status is always handled.
        /// </summary>
        private string Oldstatus; //紀錄先前Reader卡片狀態

        /// <summary>
        /// Monitor callback. A call from a background thread is queued onto the UI thread with
        /// BeginInvoke. On the UI thread, a null name means the reader list changed; otherwise
        /// UpdateReaderState runs only when the status string differs from Oldstatus. Example: two
        /// PRESENT reports in a row update the display once.
        /// </summary>
        public void ReaderListChanged(string ReaderName, uint ReaderState, CardBuffer CardAtr)
        {
            if (InvokeRequired)
            {
                Console.WriteLine("ReaderListChanged (in background thread)");
                BeginInvoke(new ReaderListChangedInvoker(ReaderListChanged), new Object[] { ReaderName, ReaderState, CardAtr });
                // Set only on the background path, before the queued UI call runs, and only when a
                // session exists.
                if (_serviceIDCard != null)
                    _serviceIDCard.ReaderName = ReaderName;
            }
            else
            {
                Console.WriteLine("ReaderListChanged (in main thread)");
                if (ReaderName != null)
                {
                    string status = SCARD.ReaderStatusToString(ReaderState);

                    if (status != Oldstatus) //當Reader狀態有更動時，以下代碼
                    {
                        UpdateReaderState(ReaderName, ReaderState, CardAtr);
                        Oldstatus = status;
                    }
                }
                else
                {
                    // A null reader name reports a change of the reader list.
                    UpdateReaderList();
                }
            }
        }

        /// <summary>
        /// stateCount and iconStateCount limit ReaderActions and the tray update to once per
        /// insertion: any non-zero value blocks, and the EMPTY state sets both back to 0.
        /// UNAVAILABLE and IGNORE_UNAVAILABLE keep those statuses until an EMPTY status clears
        /// them.
        /// </summary>
        private int stateCount;
        private int iconStateCount;
        private int unavailableIconStateCount;
        bool UNAVAILABLE = false;
        bool IGNORE_UNAVAILABLE = false;
        /// <summary>
        /// The bit tests check PRESENT first, then UNAVAILABLE, IGNORE, UNKNOWN and EMPTY, so a
        /// state with several bits set takes the first match. s and image describe the matched
        /// state.
        /// </summary>
        private void UpdateReaderState(string ReaderName, uint ReaderState, CardBuffer CardAtr)
        {
            string s = "";
            int image = -999;

            if (!waitmessegebox)
            {
                // Recorded before any branch, so the timer shows the reader that last changed.
                global.AutoReadername = ReaderName;

                Console.WriteLine(DateTime.Now.ToString(NowFormat));
                Console.WriteLine("\tStatus changed for '" + ReaderName + "'");
                Console.WriteLine("\t\tState: " + SCARD.ReaderStatusToString(ReaderState));

                string status = SCARD.ReaderStatusToString(ReaderState);

                if (CardAtr != null)
                {
                    Console.WriteLine("\t\tATR: " + CardAtr.AsString(" "));
                }
                // Every handled change is appended to the log box, which is only visible after
                // Shift-click on the header expands the window.
                txtLogReaderStatus.AppendText("Status changed for '" + ReaderName + " " + status + "\r\n");

                //Reader變為空的回復狀態
                if (status == "EMPTY")
                {
                    // An EMPTY status clears both unavailable flags and Oldstatus, so after
                    // removal the next status is processed even if it repeats an older one.
                    IGNORE_UNAVAILABLE = false;
                    UNAVAILABLE = false;
                    Oldstatus = "";
                }

                // These compare the whole status string, so the combined 'IGNORE,UNAVAILABLE' sets
                // only IGNORE_UNAVAILABLE.
                if (status == "UNAVAILABLE")
                {
                    UNAVAILABLE = true;
                }
                if (status == "IGNORE,UNAVAILABLE")
                {
                    IGNORE_UNAVAILABLE = true;
                }

                if ((ReaderState & SCARD.STATE_PRESENT) != 0)
                {
                    if ((ReaderState & SCARD.STATE_INUSE) != 0)
                    {
                        if ((ReaderState & SCARD.STATE_EXCLUSIVE) != 0)
                        {
                            s = "In use (exclusive)";
                            image = StatusImageExclusive;
                        }
                        else
                        {
                            s = "In use (shared)";
                            image = StatusImageInUse;
                        }
                    }
                    else if ((ReaderState & SCARD.STATE_MUTE) != 0)
                    {
                        s = "Mute";
                        image = StatusImageMute;

                        // Mute on a non-SAM reader: when the page is online it gets agent status
                        // -4, and the tray shows the error icon. A mute SAM slot changes nothing
                        // here.
                        if (ReaderName.ToLower().Contains("sam") == false)
                        {
                            if (global.WebpageOnline == true)
                            {
                                //通知網頁
                                _serviceIDCard.AgentStatus(-4);
                            }
                            PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Error_32x32);
                            PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nError";
                        }
                    }
                    else if ((ReaderState & SCARD.STATE_UNPOWERED) != 0)
                    {
                        s = "Present, not powered";
                        image = StatusImagePresent;
                    }
                    else
                    {
                        // Present and powered: the card labels turn green, the page is told the
                        // card is present (code 1) unless UNAVAILABLE is set, and the settings
                        // window gets true.
                        global.AutoReadername = ReaderName;
                        s = "Present, powered";
                        image = StatusImagePresent;

                        lbCardStatus.ForeColor = Color.LimeGreen;
                        lbCardStatus.Text = "Card Status: Present";
                        pbCardStatus.BackColor = Color.LimeGreen;

                        if (global.WebpageOnline == true)
                        {
                            if (UNAVAILABLE == false)
                            {
                                _serviceIDCard.OnCardstatus(ReaderName,1);
                                
                            }        
                        }
                        if (global.formSetting != null)
                            global.formSetting.UpdateCardstatus(true);

                        // Auto-read runs only when neither unavailable flag is set; otherwise only
                        // the tray icon is refreshed, once.
                        if (UNAVAILABLE == false && IGNORE_UNAVAILABLE == false)
                        {
                            if (global.Autoread)
                            {
                                // The monitor is stopped while ReaderActions selects, connects and
                                // reads the card, so no callbacks arrive during that work. It is
                                // restarted with the same callback afterwards.
                                reader_list.StopMonitor();

                                // iconStateCount lets the tray icon and timer start only once per
                                // insertion. The EMPTY branch resets it to 0.
                                if (iconStateCount == 0)
                                {
                                    iconStateCount = 2;
                                    if (global.WebpageOnline == true)
                                    {
                                        // Processes pending UI messages before the tray icon
                                        // changes.
                                        Application.DoEvents();

                                        //托盤上轉啟動、啟動timer
                                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Online_32x32);
                                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nOnline";
                                        _myTimer.StartTimer();
                                    }
                                    else
                                    {
                                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Normal_32x32);
                                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nStandby";
                                    }
                                }

                                ReaderActions(ReaderName);

                                reader_list.StartMonitor(ReaderListChanged);
                            }
                        }
                        else
                        {
                            if (global.Autoread)
                            {
                                // unavailableIconStateCount limits this icon refresh the same way
                                // iconStateCount does above.
                                if (unavailableIconStateCount == 0)
                                {
                                    unavailableIconStateCount = 2;
                                    if (global.WebpageOnline == true)
                                    {
                                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Online_32x32);
                                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nOnline";
                                    }
                                    else
                                    {
                                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Normal_32x32);
                                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nStandby";
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((ReaderState & SCARD.STATE_UNAVAILABLE) != 0)
                {
                    // The unavailable bit is shown as reserved/direct with the unavailable image.
                    s = "Reserved (direct)";
                    image = StatusImageUnavailable;
                }
                else if ((ReaderState & SCARD.STATE_IGNORE) != 0)
                {
                    s = "Error (ignore)";
                    image = StatusImageError;
                }
                else if ((ReaderState & SCARD.STATE_UNKNOWN) != 0)
                {
                    s = "Error (status unknown)";
                    image = StatusImageUnknown;
                }
                else if ((ReaderState & SCARD.STATE_EMPTY) != 0)
                {
                    // Card removed: the labels turn red and both counters return to 0, so the next
                    // insertion reads again. The tray shows Online or Standby by the page state,
                    // and the settings window gets false.
                    s = "Absent";
                    lbCardStatus.ForeColor = Color.Red;
                    lbCardStatus.Text = "Card Status: Absent";
                    pbCardStatus.BackColor = Color.Red;

                    image = StatusImageAbsent;

                    stateCount = 0;
                    iconStateCount = 0;
                    if (global.WebpageOnline == true)
                    {
                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Online_32x32);
                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nOnline";
                    }
                    else
                    {
                        PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Normal_32x32);
                        PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nStandby";
                    }

                    if (global.formSetting != null)
                        global.formSetting.UpdateCardstatus(false);

                    // With auto-read on and the page online, the timer stops and the page gets
                    // card status -16.
                    if (global.Autoread)
                    {
                        if (global.WebpageOnline == true)
                        {
                            _myTimer.StopTimer();

                            _serviceIDCard.OnCardstatus(ReaderName, -16);
                        }
                    }
                }
                else
                {
                    // No known state bit is set.
                    s = "Bad status";
                    image = StatusImageError;
                }

                // After any status, no readers in the list plus the exact status
                // 'IGNORE,UNAVAILABLE' leads to the reader-not-found state. The name becomes
                // 'Reader not found', the settings window gets null, an online page gets status 0,
                // and the card labels go back to orange Unknown.
                string[] readers = reader_list.Readers;

                if (readers == null)
                {
                    if (status == "IGNORE,UNAVAILABLE")
                    {
                        //列表上無Reader
                        global.AutoReadername = "Reader not found";
                        global.formSetting.UpdateCardstatus(null);

                        if (global.WebpageOnline == true)
                        {
                            _serviceIDCard.OnCardstatus("Reader not found", 0);
                        }
                        lbCardStatus.ForeColor = Color.Orange;
                        lbCardStatus.Text = "Card Status: Unknown";
                        pbCardStatus.BackColor = Color.Orange;
                        Oldstatus = "";
                    }
                }
            }
        }//End

        /// <summary>
        /// Called for list changes. Logs each reader name to the console and picks a kind image and
        /// a display group for it.
        /// </summary>
        private void UpdateReaderList()
        {
            Console.WriteLine(DateTime.Now.ToString(NowFormat));
            Console.WriteLine("\tThe list of reader(s) has changed");

            string[] readers = reader_list.Readers;
            if (readers != null)
            {
                // Sorts the array returned by Readers in place, in ReaderComparer's order.
                Array.Sort(readers, new ReaderComparer());

                ListViewGroup otherReaders = null;
                ListViewGroup springCardReaders = null;

                int last_i = -1;
                foreach (string s in readers)
                {
                    Console.WriteLine("\t\t" + s);

                    int i = ReaderComparer.ReaderNumber(s);
                    // Sorting keeps equal reader numbers next to each other, so starting a new
                    // group when the number changes gives one group per reader number. Example:
                    // numbers 0, 0, 1 give two groups titled with the stripped name plus 0 and
                    // plus 1.
                    if (last_i != i)
                    {
                        springCardReaders = null;
                        last_i = i;
                    }

                    ListViewGroup group;
                    int image = ReaderImageGeneric;
                    if (s.StartsWith("SpringCard"))
                    {
                        // Contactless, Nfc and Rfid share one image; ' Contactless' is tested
                        // before ' Contact' for the same substring reason as in ReaderSlot.
                        if (s.Contains(" Contactless"))
                            image = ReaderImageContactless;
                        else if (s.Contains(" Nfc"))
                            image = ReaderImageContactless;
                        else if (s.Contains(" Rfid"))
                            image = ReaderImageContactless;
                        else if (s.Contains(" Contact"))
                            image = ReaderImageContact;
                        else if (s.Contains(" SAM"))
                            image = ReaderImageSimSam;

                        if (springCardReaders == null)
                        {
                            springCardReaders = new ListViewGroup(
                                "",
                                ReaderComparer.ReaderName(s) + " " + i);
                        }

                        group = springCardReaders;
                    }
                    else
                    {
                        // Every name not starting with SpringCard goes into the single 'Other
                        // readers' group.
                        if (otherReaders == null)
                            otherReaders = new ListViewGroup(
                                "",
                                "Other readers");
                        group = otherReaders;
                    }
                }
            }
        }
        //對讀卡機放上卡進行讀取的動作
        protected void ReaderActions(string ReaderName)
        {
            // Stays false unless data is sent to an online page during this call.
            global.sendSuccess = false;
            Console.WriteLine("sendSuccess: " + global.sendSuccess);
            
            // stateCount blocks a second read until EMPTY resets it. The 2 s sleep runs on the
            // calling thread, which is the UI thread when reached from UpdateReaderState, and
            // comes before the reader is selected and the card connected.
            if (stateCount == 0)
            {
                stateCount = 2;

                Thread.Sleep(2000);

                selectReader(ReaderName);

                // A result of 0 counts as success here; any other value is passed to the page as
                // the error code.
                int status = connectCard();

                if (status == 0)
                {
                    if (global.WebpageOnline == true)
                    {
                        // Reads with the session's AutoReadOption and reports through the
                        // 'AutoReadDataE' message; nothing is read while the page is offline.
                        _serviceIDCard.Read("AutoReadDataE", _serviceIDCard.AutoReadOption, status);
                        global.sendSuccess = true;

                        Console.WriteLine("sendSuccess: " + global.sendSuccess);
                    }
                }
                else
                {
                    // When the connect fails, the timer stops and, as above only when a page is
                    // online, progress is reported as -1 and an empty response carries the connect
                    // status code.
                    _myTimer.StopTimer();
                    if (global.WebpageOnline == true)
                    {
                        _serviceIDCard.OnCardLoadProgress(_serviceIDCard._Progress, -1);
                        _serviceIDCard.SendResponse_ReadCard("AutoReadDataE", "", "", null, "", status);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the inspection window if it is hidden, and hides it if it is visible.
        /// </summary>
        private void SettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!frmSetting.Visible)
            {
                frmSetting.Show();
            }
            else {
                frmSetting.Hide();
            }            
        }

        /// <summary>
        /// Asks for confirmation, stops the server, then exits. FormClosing lets this close
        /// through, and FormClosed stops the monitor and closes the library.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {

            DialogResult result = MessageBox.Show("Do you want to close the SolmeRia?", Utility.GetProductname(), MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                if (_ws != null)
                {
                    _ws.Stop();
                }
                Application.Exit();
            }
        }

        /// <summary>
        /// The logo's Inspection menu toggles the window only while Ctrl alone is held:
        /// ModifierKeys must equal Keys.Control exactly, so Ctrl+Shift does nothing.
        /// </summary>
        private void inspectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                if (!frmSetting.Visible)
                {
                    frmSetting.Show();
                }
                else
                {
                    frmSetting.Hide();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread at the timer's default interval, since none is set, and redraws
        /// from global state. The tray item is checked while the window is visible.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //顯示執行中
            if (Visible)
                this.PRIROVEXServiceToolStripMenuItem.CheckState = CheckState.Checked;
            else
                this.PRIROVEXServiceToolStripMenuItem.CheckState = CheckState.Unchecked;

            lbPort.Text = global.glport.ToString();

            // if_WebpageDoing makes each online/offline change repaint once. Online with the flag
            // true draws Online and clears the flag; offline with the flag false draws Offline and
            // sets it. The flag starts false, so the first tick while offline draws Offline.
            if (global.WebpageOnline == true)
            {

                if (if_WebpageDoing == true)
                {
                    lbWebstatus.Text = "Webpage Online";
                    lbWebstatus.ForeColor = Color.LimeGreen;
                    pbWebstatus.BackColor = Color.LimeGreen;

                    PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Online_32x32);
                    PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nOnline";

                    if_WebpageDoing = false;
                }
            }
            else
            {
                
                if (if_WebpageDoing == false)
                {
                    lbWebstatus.Text = "Webpage Offline";
                    lbWebstatus.ForeColor = Color.Black;
                    pbWebstatus.BackColor = Color.Black;

                    PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Normal_32x32);
                    PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nStandby";

                    if_WebpageDoing = true;
                }
            }

            // Runs after the online check, so a pause overrides that drawing. When a pause ends,
            // if_WebpageDoing is flipped so the online/offline branch redraws on the next tick.
            // Example: online with if_WebpageDoing false, a pause draws Pause; when the pause ends
            // if_WebpageDoing becomes true and the next tick draws Online again.
            if (global.WebSocketPause)
            {
                if (if_WebSocketPause == true)
                {
                    lbWebstatus.Text = "WebSocket Pause";
                    lbWebstatus.ForeColor = Color.Orange;
                    pbWebstatus.BackColor = Color.Orange;

                    PRIROVEXAgenNotiIcon.Icon = Icon.FromHandle(Utility.Pause_32x32);
                    PRIROVEXAgenNotiIcon.Text = global.AppName + "\r\nPause";

                    if_WebSocketPause = false;
                }
            }
            else {
                
                if (if_WebSocketPause == false)
                {
                    if_WebSocketPause = true;

                    if_WebpageDoing = !if_WebpageDoing;
                }
            }

            // The auto-read flag and the four read options are repainted every tick, green when on
            // and grey when off.
            if (global.Autoread)
            {
                lbAutoReadStetus.Text = "AutoRead: True";
                lbAutoReadStetus.ForeColor = Color.LimeGreen;
                pbAutoReadStetus.BackColor = Color.LimeGreen;
            }
            else
            {
                lbAutoReadStetus.Text = "AutoRead: False";
                lbAutoReadStetus.ForeColor = Color.DimGray;
                pbAutoReadStetus.BackColor = Color.DimGray;
            }

            if (global.IDNumberOption) {
                this.lbIDNumber.Text = "ID Number: True";
                this.lbIDNumber.ForeColor = Color.LimeGreen;
                this.pbIDNumber.BackColor = Color.LimeGreen;
            }
            else
            {
                this.lbIDNumber.Text = "ID Number: False";
                this.lbIDNumber.ForeColor = Color.DimGray;
                this.pbIDNumber.BackColor = Color.DimGray;
            }
            if (global.TextOption)
            {
                this.lbTextOption.Text = "Text: True";
                this.lbTextOption.ForeColor = Color.LimeGreen;
                this.pbTextOption.BackColor = Color.LimeGreen;
            }
            else
            {
                this.lbTextOption.Text = "Text: False";
                this.lbTextOption.ForeColor = Color.DimGray;
                this.pbTextOption.BackColor = Color.DimGray;
            }
            if (global.PhotoOption)
            {
                this.lbPhotoOption.Text = "Photo: True";
                this.lbPhotoOption.ForeColor = Color.LimeGreen;
                this.pbPhotoOption.BackColor = Color.LimeGreen;
            }
            else
            {
                this.lbPhotoOption.Text = "Photo: False";
                this.lbPhotoOption.ForeColor = Color.DimGray;
                this.pbPhotoOption.BackColor = Color.DimGray;
            }
            if (global.StextOption)
            {
                this.lbStextOption.Text = "SText: True";
                this.lbStextOption.ForeColor = Color.LimeGreen;
                this.pbStextOption.BackColor = Color.LimeGreen;
            } else
            {
                this.lbStextOption.Text = "SText: False";
                this.lbStextOption.ForeColor = Color.DimGray;
                this.pbStextOption.BackColor = Color.DimGray;
            }


            //單機版
            if (!File.Exists(Application.StartupPath + "\\SolmeRia.ini"))
            {
                // Checked on every tick. Removing SolmeRia.ini while the agent runs drops the
                // autorun entry and exits within about 100 ms.
                object oldstartpath = Utility.registry.GetValue(Utility.GetProductname());
                if (oldstartpath != null)
                {
                    Utility.registry.DeleteValue(Utility.GetProductname());
                }
                Application.Exit();
            }

            // The reader label changes only when global.AutoReadername differs from the last name
            // shown.
            if (global.AutoReadername != ReaderNameOld)
            {
                this.lbReaderName.Text = global.AutoReadername;
                ReaderNameOld = global.AutoReadername;
            }
        }

        /// <summary>
        /// Flags for the change-once drawing in timer1_Tick.
        /// </summary>
        private bool if_WebpageDoing = false;
        private bool if_WebSocketPause = false;

        private bool ReaderChange = false;
        private String ReaderNameOld;

        /// <summary>
        /// Asks the library to update its license file: 1 means already current, 0 updated, -15
        /// connection error, and any other value a generic error. A negative result shows an error
        /// box. Otherwise the library is closed and reopened before the license label is read
        /// again, and then the message is shown.
        /// </summary>
        private void btnLoadlicense_Click(object sender, EventArgs e)
        {

            //----- RD -----
            int result = RDNIDLib.RDDll.Getlicensefile(Application.StartupPath + "\\RDNIDLib.DLW");
            string text = "";

            switch (result)
            {
                case 1:
                    text = "The lastest license file has already been installed, updating is no need.";
                    break;
                case 0:
                    text = "The new license file has been successfully updated.";
                    break;
                case -15:
                    text = "Internet connection error.";
                    break;
                default:
                    text = "Updating error (Error -" + result + ")";
                    break;

            }
            if (result < 0)
            {
                MessageBox.Show(text, Utility.GetProductname() + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                RDNIDLib.RDDll.CloseNIDLib();
                RDNIDLib.RDDll.OpenNIDLib(Application.StartupPath + "\\RDNIDLib.DLW");
                lbLicenseinfo.Text = RDNIDLib.RDDll.GetLicenseInfoRD();
                MessageBox.Show(text, Utility.GetProductname() + " - Update License File");
            }
        }

        /// <summary>
        /// Clear Log button empties the reader status log.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            txtLogReaderStatus.Text = "";
        }

        /// <summary>
        /// True while the window is in expanded mode.
        /// </summary>
        bool click=false;
        /// <summary>
        /// Shift-click on the header toggles the height limit between 320 and 800 px, with a border
        /// marking expanded mode. The log box starts at y 284, so it is mostly hidden at 320.
        /// Lowering the limit shrinks an expanded window back. ModifierKeys must equal Shift alone.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
            {
                this.click = !this.click;
                if (this.click)
                {
                    panel1.BorderStyle = BorderStyle.FixedSingle;
                    MaximumSize = new Size(585, 800);
                }
                else
                {
                    panel1.BorderStyle = BorderStyle.None;
                    MaximumSize = new Size(585, 320);
                }
            }
        }
    }
}
