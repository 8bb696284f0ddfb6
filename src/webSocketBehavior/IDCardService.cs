/*
 * Serves a card reader to a web page over a WebSocket using JSON messages. OnOpen announces the
 * agent and marks the page online. OnMessage dispatches on the "Command" field and answers each
 * command with a JSON object whose Response name ends in "R", serialized by Json.NET. ReadIDCard
 * starts a MyTimer progress ticker, connects to the card and calls Read, which reads the items
 * selected by a bit mask and sends one combined result. On a failing step, Read or the helper it
 * calls stops the timer, resends the last progress value with status -1 and sends an error
 * response. State shared with other code, including the sendSuccess flag that MyTimer polls, lives
 * in SolleVex.global.
 */
using SpringCard.PCSC;
using System;
using System.Windows.Forms;
using WebSocketSharp;
using WebSocketSharp.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SoldeTo;
using MyThreading;

namespace webSocketBehavior
{
    class IDCardService : WebSocketBehavior
    {
        #region 宣告
        /// <summary>
        /// Each behavior instance owns its own progress timer, but the timer reports through the
        /// global service object rather than through this instance.
        /// </summary>
        private MyThreading.MyTimer _myTimer = new MyThreading.MyTimer();
        // Private members
        private String _readerName;            // Name of active reader
        private String _macAddress;            // MAC address in card serial
        private bool _lastState;               // Last known card state
        private bool _threadStop;
        /// <summary>
        /// Holds the connectCard result, which is passed to Read to decide between reading and
        /// sending an error.
        /// </summary>
        private int _RetCode;

        /// <summary>
        /// Bit mask built by SetAutoReadOptions when AutoRead is true: 1 ID number, 2 basic data, 4
        /// photo, 8 address text.
        /// </summary>
        public int AutoReadOption;//自動讀取選項指數
        /// <summary>
        /// Bit mask for manual reads, rebuilt by SetAutoReadOptions when AutoRead is false and
        /// again by every ReadIDCard command.
        /// </summary>
        public int ManualReadOption;
        /// <summary>
        /// Loaded from the global reader list at the start of each SetAutoReadOptions; the manual
        /// branch replies only when it is non-null and then clears it.
        /// </summary>
        private SCardReaderList IDS_reader_list;//智慧卡讀卡機物件
        /// <summary>
        /// Last progress value sent by OnCardLoadProgress; failure paths resend it with status -1
        /// so the page sees where reading stopped.
        /// </summary>
        public int _Progress;
        #endregion

        #region 屬性設定
        // Public members
        public String ReaderName
        {
            get { return _readerName ; }
            set { _readerName = value; }
        }
        #endregion

        #region WebsocketBehavior
        protected override void OnOpen()
        {
            // Sent on connect with AgentStatus 1, before the page is marked online.
            var response = new
            {
                Response = "AgentStatusE",
                AgentName = SolleVex.global.AppName,
                AgentStatus = 1
            };
            string jsonData = JsonConvert.SerializeObject(response);
            Send(jsonData);
            base.OnOpen();
            SolleVex.global.WebpageOnline = true;
            SolleVex.global.Autoread = true;
        }
        protected override void OnClose(CloseEventArgs e)
        {
            // The page flags are cleared in shared state, so other code sees the page as gone once
            // the socket closes.
            _threadStop = true;
            SolleVex.global.WebpageOnline = false;
            SolleVex.global.Autoread = false;
            GC.Collect();
            base.OnClose(e);
        }
        protected override void OnError(ErrorEventArgs e)
        {
            base.OnError(e);
        }
        protected override void OnMessage(MessageEventArgs e)
        {
            // Each command below is tested by a separate if rather than else-if; since Command has
            // one value, at most one block runs per message.
            JObject jObject = JObject.Parse(e.Data);
            //====================================================
            if ((string)jObject["Command"] == "SetAutoReadOptions")
            {
                IDS_reader_list = SolleVex.global.gl_reader_list;
                // These casts need each field to be present and boolean; a missing or non-boolean
                // field makes the cast throw.
                SolleVex.global.Autoread = (bool)jObject["AutoRead"];
                SolleVex.global.IDNumberOption = (bool)jObject["IDNumberRead"];//1身分證號
                SolleVex.global.TextOption = (bool)jObject["IDTextRead"];//2讀基本資料
                SolleVex.global.PhotoOption = (bool)jObject["IDPhotoRead"];//4身分證圖片
                SolleVex.global.StextOption = (bool)jObject["IDSTextRead"];//8郵遞區號+地址

                // Example: IDNumberRead and IDPhotoRead true with the other two false gives 1 + 4
                // = 5.
                if ((bool)jObject["AutoRead"])
                {
                    AutoReadOption = 0;
                    if ((bool)jObject["IDNumberRead"]) { AutoReadOption += 1; }
                    if ((bool)jObject["IDTextRead"]) { AutoReadOption += 2; }
                    if ((bool)jObject["IDPhotoRead"]) { AutoReadOption += 4; }
                    if ((bool)jObject["IDSTextRead"]) { AutoReadOption += 8; }
                    var SetAutoReadOptionsR = new
                    {
                        Response = "SetAutoReadOptionsR",
                        AutoRead = SolleVex.global.Autoread,
                        IDNumberRead = SolleVex.global.IDNumberOption,
                        IDTextRead = SolleVex.global.TextOption,
                        IDPhotoRead = SolleVex.global.PhotoOption,
                        IDSTextRead = SolleVex.global.StextOption,
                        ReturnCode = 0
                    };
                    string jsonData = JsonConvert.SerializeObject(SetAutoReadOptionsR);
                    Send(jsonData);
                }
                else if (!(bool)jObject["AutoRead"])
                {
                    // With no reader list in global state the manual branch sends no reply at all.
                    if (IDS_reader_list != null)
                    {
                        // Deselects the currently selected reader before the manual options take
                        // effect.
                        if (RDNIDLib.RDDll.Select_Reader) { RDNIDLib.RDDll.deselectReader(); }
                        ManualReadOption = 0;
                        if ((bool)jObject["IDNumberRead"]) { ManualReadOption += 1; }
                        if ((bool)jObject["IDTextRead"]) { ManualReadOption += 2; }
                        if ((bool)jObject["IDPhotoRead"]) { ManualReadOption += 4; }
                        if ((bool)jObject["IDSTextRead"]) { ManualReadOption += 8; }
                        var SetAutoReadOptionsR = new
                        {
                            Response = "SetAutoReadOptionsR",
                            AutoRead = SolleVex.global.Autoread,
                            IDNumberRead = SolleVex.global.IDNumberOption,
                            IDTextRead = SolleVex.global.TextOption,
                            IDPhotoRead = SolleVex.global.PhotoOption,
                            IDSTextRead = SolleVex.global.StextOption,
                            ReturnCode = 0
                        };
                        string jsonData = JsonConvert.SerializeObject(SetAutoReadOptionsR);

                        Send(jsonData);
                        // Cleared after replying; the next SetAutoReadOptions reloads it from
                        // global state at its start.
                        IDS_reader_list = null;
                    }
                }
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "GetReaderList")
            {
                // ReturnCode is read from ErrorCode after the call, so it reflects this listing.
                String[] Readers = RDNIDLib.RDDll.getReaderListRD();
                var GetReaderListR = new
                {
                    Response = "GetReaderListR",
                    ReaderName = Readers,
                    ReturnCode = RDNIDLib.RDDll.ErrorCode
                };
                string jsonData = JsonConvert.SerializeObject(GetReaderListR);
                Send(jsonData);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "SelectReader")
            {
                // The requested name is stored globally whatever selectReader returns, so
                // GetReaderID later sees a name even after a failed selection.
                int selectReturn = (int)RDNIDLib.RDDll.selectReader((string)jObject["ReaderName"]);
                SolleVex.global.AutoReadername= (string)jObject["ReaderName"];
                var SelectReaderR = new
                {
                    Response = "SelectReaderR",
                    ReaderName = SolleVex.global.AutoReadername,
                    ReturnCode = selectReturn

                };
                string jsonData = JsonConvert.SerializeObject(SelectReaderR);
                Send(jsonData);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "ReadIDCard")
            {
                // Cleared before the timer starts so MyTimer keeps reporting progress until a
                // response is sent through SendResponse_ReadCard or Read sets the flag.
                SolleVex.global.sendSuccess = false;
                ManualReadOption = 0;
                if ((bool)jObject["IDNumberRead"]) { ManualReadOption += 1; }
                if ((bool)jObject["IDTextRead"]) { ManualReadOption += 2; }
                if ((bool)jObject["IDPhotoRead"]) { ManualReadOption += 4; }
                if ((bool)jObject["IDSTextRead"]) { ManualReadOption += 8; }
                // The timer starts before connectCard, so progress ticks run on the timer thread
                // while connecting and reading run here.
                _myTimer.StartTimer();
                _RetCode = RDNIDLib.RDDll.connectCard();
                // "ReadIDCardR" is used as the Response name for every reply Read or its helpers
                // send for this command.
                Read("ReadIDCardR", ManualReadOption, _RetCode);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "UpdateLicenseFile")
            {
                // The license file is looked up in the application's startup folder.
                int RetCode = RDNIDLib.RDDll.Getlicensefile(Application.StartupPath + @"\RDNIDLib.DLW");
                var UpdateLicenseFileR = new
                {
                    Response = "UpdateLicenseFileR",
                    ReturnCode = RetCode
                };
                string jsonData = JsonConvert.SerializeObject(UpdateLicenseFileR);
                Send(jsonData);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "GetLicenseInfo")
            {
                String LicInfo = RDNIDLib.RDDll.GetLicenseInfoRD();
                var GetLicenseInfoR = new
                {
                    Response = "GetLicenseInfoR",
                    LicenseInfo = LicInfo,
                    ReturnCode = RDNIDLib.RDDll.ErrorCode
                };
                string jsonData = JsonConvert.SerializeObject(GetLicenseInfoR);
                Send(jsonData);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "GetSoftwareInfo")
            {
                var GetSoftwareInfoR = new
                {
                    Response = "GetSoftwareInfoR",
                    AgentInfo = RDNIDLib.RDDll.GetSoftwareInfoRD() + "#" + Utility.GetProductname() + " " + Utility.GetProductVersion() + "#" + RDNIDLib.RDDll.getSoftwareInfoZD(),
                    ReturnCode = RDNIDLib.RDDll.ErrorCode
                };
                string jsonData = JsonConvert.SerializeObject(GetSoftwareInfoR);
                Send(jsonData);
            }
            //====================================================
            //====================================================
            if ((string)jObject["Command"] == "GetReaderID")
            {
                // A reader name must have been stored by SelectReader; without one the reply has
                // an empty serial and ReturnCode -3.
                if (SolleVex.global.AutoReadername != null)
                {
                    string MacAddress = RDNIDLib.RDDll.GetRidDD();
                    var GetReaderIDR = new
                    {
                        Response = "GetReaderIDR",
                        SIDC_serial = MacAddress,
                        ReturnCode = RDNIDLib.RDDll.ErrorCode
                    };
                    string jsonData = JsonConvert.SerializeObject(GetReaderIDR);
                    Send(jsonData);
                }
                else
                {
                    var GetReaderIDR = new
                    {
                        Response = "GetReaderIDR",
                        SIDC_serial = "",
                        ReturnCode = -3
                    };
                    string jsonData = JsonConvert.SerializeObject(GetReaderIDR);
                    Send(jsonData);
                }
            }
            //====================================================
            base.OnMessage(e);
        }
        #endregion
        /// <summary>
        /// 讀取新版身分證
        /// </summary>
        /// <param name="message">websocket接受到的Json字串</param>
        /// <param name="BitOption">讀取的項目(1身分證號,2基本資料,4卡片影像,8地址+郵遞區號)</param>
        /// <param name="connectReturn">初始讀卡機所傳回的值</param>
        public void Read(string message, int BitOption, int connectReturn)
        {
            string szIDNumber = "";//身分證號
            string szData = "";//基本資料
            byte[] bytesPhoto = null;//卡片影像
            string szDataStext = "";//地址+郵遞區號

            // A nonzero connect result skips all reads and is sent back as ReturnCode with empty
            // fields.
            if (connectReturn == 0)
            {
                // A mask of 0 reports agent status -1002 and progress status -1 but sends no card
                // response.
                if (BitOption == 0)
                {
                    AgentStatus(-1002);
                    _myTimer.StopTimer();
                    OnCardLoadProgress(_Progress, -1);

                }
                else
                {
                    // These values are every number from 1 to 15 with bit 1 set, so within 0..15
                    // the test equals (BitOption & 1) != 0; the later tests do the same for bits
                    // 2, 4 and 8, and a mask above 15 matches none of them.
                    if (BitOption == 1 || BitOption == 3 || BitOption == 5 || BitOption == 7 || BitOption == 9 || BitOption == 11 || BitOption == 13 || BitOption == 15)//取身分證號
                    {
                        szIDNumber = ReadNIDNumber(message);
                        // The helper has already sent the error response, so only the disconnect
                        // remains before returning.
                        if (RDNIDLib.RDDll.ErrorCode != 0 || szIDNumber == "")
                        {
                            RDNIDLib.RDDll.disconnectCard();
                            return;
                        }
                    }
                    if (BitOption == 2 || BitOption == 3 || BitOption == 6 || BitOption == 7 || BitOption == 10 || BitOption == 11 || BitOption == 14 || BitOption == 15)//取基本資料
                    {
                        szData = ReadNIDText(message);
                        if (RDNIDLib.RDDll.ErrorCode != 0 || szData == "")
                        {
                            RDNIDLib.RDDll.disconnectCard();
                            return;
                        }
                    }
                    if (BitOption == 4 || BitOption == 5 || BitOption == 6 || BitOption == 7 || BitOption == 12 || BitOption == 13 || BitOption == 14 || BitOption == 15)//取影像
                    {
                        bytesPhoto = ReadNIDPhoto(message);
                        if (RDNIDLib.RDDll.ErrorCode !=0)
                        {
                            RDNIDLib.RDDll.disconnectCard();
                            return;
                        }
                    }
                    if (BitOption == 8 || BitOption == 9 || BitOption == 10 || BitOption == 11 || BitOption == 12 || BitOption == 13 || BitOption == 14 || BitOption == 15)//取新版安全機制+郵遞區號
                    {
                        szDataStext = ReadSText(message);
                        if (RDNIDLib.RDDll.ErrorCode != 0 || szDataStext == "")
                        {
                            RDNIDLib.RDDll.disconnectCard();
                            return;
                        }
                    }
                    // Example: mask 5 reads the ID number and the photo, so TextData and DataStext
                    // go out as empty strings.
                    SendResponse_ReadCard(message, szIDNumber, szData, bytesPhoto, szDataStext, connectReturn);
                    Application.DoEvents();

                    // Set again after the response, then the card is disconnected; a successful
                    // read keeps the connection until here.
                    SolleVex.global.sendSuccess = true;
                    RDNIDLib.RDDll.disconnectCard();
                }
            }
            else
            {
                // Failed connect: stop the ticker, mark progress interrupted, then send the error
                // code as the result.
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, szIDNumber, szData, bytesPhoto, szDataStext, connectReturn);
            }
        }
        /// <summary>
        /// 讀取身分證號
        /// </summary>
        /// <param name="message">websocket接受到的Json字串</param>
        /// <returns>身分證號</returns>
        private string ReadNIDNumber(string message)
        {
            // Two failure cases: a nonzero ErrorCode returns null, an empty number returns "";
            // both stop the timer, report status -1 and send an error response carrying the
            // library ErrorCode.
            string szIDNumber = RDNIDLib.RDDll.getNIDNumber();
            if (RDNIDLib.RDDll.ErrorCode != 0)
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "",RDNIDLib.RDDll.ErrorCode);
                return null;
            }
            if (szIDNumber != "")
            {
                return szIDNumber;
            }
            else
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "",RDNIDLib.RDDll.ErrorCode);
                return szIDNumber;
            }
            
        }
        /// <summary>
        /// 讀取基本資料
        /// </summary>
        /// <param name="message">websocket接受到的Json字串</param>
        /// <returns>基本資料</returns>
        private string ReadNIDText(string message)
        {
            // Same failure handling as ReadNIDNumber, applied to the basic data string.
            string szData = RDNIDLib.RDDll.GetNIDData();
            if (RDNIDLib.RDDll.ErrorCode != 0)
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return null;
            }
            if (szData != "")
            {
                return szData;
            }
            else
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return szData;
            }
            
        }
        /// <summary>
        /// 讀取身分證影像(彩色)
        /// </summary>
        /// <param name="message">websocket接受到的Json字串</param>
        /// <returns>卡片影像</returns>
        private byte[] ReadNIDPhoto(string message)
        {
            // Failure is a nonzero ErrorCode or a null byte array; both stop the timer, report
            // status -1, send an error response and return null.
            byte[] bytesPhoto = RDNIDLib.RDDll.GetNIDPicture();
            if (RDNIDLib.RDDll.ErrorCode != 0)
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return null;
            }
            if (bytesPhoto != null)
            {
                return bytesPhoto;
            }
            else
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return null;
            }
        }
        /// <summary>
        /// 讀取新版安全機制郵遞區號="基礎檢查碼(8)+郵遞區號(5)+國碼(3)+地址(40)"
        /// </summary>
        /// <param name="message">websocket接受到的Json字串</param>
        /// <returns>地址+郵遞區號</returns>
        private string ReadSText(string message)
        {
            // Same failure handling as ReadNIDNumber, applied to the address and postal code text.
            string szData = RDNIDLib.RDDll.GetSTextZD();
            if (RDNIDLib.RDDll.ErrorCode != 0)
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return null;
            }
            if (szData != "")
            {
                return szData;
            }
            else
            {
                _myTimer.StopTimer();
                OnCardLoadProgress(_Progress, -1);
                SendResponse_ReadCard(message, "", "", null, "", RDNIDLib.RDDll.ErrorCode);
                return szData;
            }
        }
        /// <summary>
        /// 當卡片狀態改變時發生,用來發送websocket至網頁
        /// </summary>
        /// <param name="readerName">讀卡機名稱</param>
        /// <param name="Cardstatus">讀卡機狀態</param>
        public void OnCardstatus(string readerName, int Cardstatus)
        {
            try
            {
                // Sends the reader name and status code as given, with no mapping.
                var CardStatusChangeE = new
                {
                    Response = "CardStatusChangeE",
                    ReaderName = readerName,
                    CardStatus = Cardstatus
                };
                string jsonData = JsonConvert.SerializeObject(CardStatusChangeE);
                Send(jsonData);
            }
            catch (Exception ex)
            {
                // A failure while sending is shown in a message box rather than rethrown.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 讀卡後回傳給Websocket Client端的JSON格式="Response=回應命令,IDNumber=身分證號,TextData=基本資料,PhotoBase64=base64格式卡片影像,DataStext=地址+郵遞區號,"ReturnCode"=錯誤代碼"
        /// </summary>
        /// <param name="CMDName">回應命令</param>
        /// <param name="NIDNumber">身分證號</param>
        /// <param name="data">基本資料</param>
        /// <param name="bytesPhoto">卡片影像</param>
        /// <param name="DataStext">地址+郵遞區號</param>
        /// <param name="errorCode">錯誤代碼</param>
        public void SendResponse_ReadCard(string CMDName, string NIDNumber, string data, byte[] bytesPhoto, string DataStext, int errorCode)
        {

            // Set on every response path, including errors, so MyTimer leaves its wait at 90 and
            // its next tick stops the timer and reports 100.
            SolleVex.global.sendSuccess = true;
            string photobase64 = null;
            // Without a photo PhotoBase64 stays null and is serialized as JSON null.
            if (bytesPhoto != null)
            {
                photobase64 = Convert.ToBase64String(bytesPhoto);
            }
            var SendResponse = new
            {
                Response = CMDName,
                IDNumber = NIDNumber,
                TextData = data,
                PhotoBase64 = photobase64,
                DataStext = DataStext,
                ReturnCode = errorCode
            };
            string jsonData = JsonConvert.SerializeObject(SendResponse);
            Send(jsonData);
            Console.WriteLine("SendResponse: Success");
        }
        /// <summary>
        /// 物件啟動時呼叫,用來發送websocket至網頁
        /// </summary>
        /// <param name="status">-1000="物件尚未被使用過" ,-1001="物件已可使用,且UI已啟動",-1002="物件已可使用,但UI未啟動",-1003="物件已被使用,且UI已啟動"</param>
        public void AgentStatus(int status)
        {           
            // Same message shape as the one sent by OnOpen, but carrying the given status code
            // instead of 1.
            var AgentStatusE = new
            {
                Response = "AgentStatusE",
                AgentName = SolleVex.global.AppName,
                AgentStatus = status
            };
            string jsonData = JsonConvert.SerializeObject(AgentStatusE);
            Send(jsonData);
        }
        /// <summary>
        /// 讀取身分證進度發送至網頁
        /// </summary>
        /// <param name="progress">進度整數值(1-100)</param>
        /// <param name="status">讀取狀態(0表示讀取中,1表示讀取完成-1表示中斷)</param>
        public void OnCardLoadProgress(int progress, int status)
        {
            // Stored so failure paths can resend the last reached value with status -1.
            _Progress = progress;

            var ReadingProgressE = new
            {
                Response = "ReadingProgressE",
                ReadingProgress = progress,
                ReadingStatus = status
            };
            string jsonData = JsonConvert.SerializeObject(ReadingProgressE);
            Send(jsonData);
            Console.WriteLine("LoadProgress: " + progress + "%");
        }
    }
}
