using webSocketBehavior;

namespace SocketBehavior
{
    class Utils
    {
        /// <summary>
        /// The newest IDCardService session, set by FrmAbout.StartWebsocket.
        /// </summary>
        public static IDCardService IDCardSer;
    }
}
