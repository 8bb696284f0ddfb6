/*
 * Static fields shared across the whole app: the ID card service, reader list, open forms,
 * configured port, path and names, the last card data, and option and status flags.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing.Imaging;
using SpringCard.PCSC;
using SoldeTo;

namespace SolleVex
{
    class global
    {
        public static webSocketBehavior.IDCardService gl_serviceIDCard;
        public static SCardReaderList gl_reader_list;
        public static FrmAbout formMain;
        public static FrmInspection formSetting;
        public static FrmLoading formLoading;
        public static int glport;
        public static string glpath;
        public static int glAutoRunApp;
        public static string AppName, AutoReadername;
        public static byte[] NIDData;
        /// <summary>
        /// Nullable, so it has a third "not set" state besides true and false.
        /// </summary>
        public static bool? glstatus;
        public static bool sendSuccess, Autoread, IDNumberOption, TextOption, PhotoOption, StextOption;
        public static bool WebpageOnline;
        public static bool WebSocketPause;
    }
}
