using SpringCard.PCSC;

namespace PcscDiag2
{
    /// <summary>
    /// The PC/SC scope and reader group that FrmAbout.StartReaderMonitor lists and watches.
    /// </summary>
    static class Settings
    {
        public static uint ContextScope = SCARD.SCOPE_SYSTEM;
        public static string ListGroup = "SCard$AllReaders\0\0";
    }
}
