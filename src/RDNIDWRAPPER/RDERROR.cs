/*
 * Translates a result code from the native reader library into either a fixed English name or a
 * Thai message, as chosen by the Language argument.
 */
namespace RDNIDWRAPPER
{
    class RDERROR
    {
        /// <summary>
        /// Selects which of the two texts getErrorMessage returns.
        /// </summary>
        public enum Language
        {
           EN,TH
        }

        /// <summary>
        /// Returns the text for one code in one language. It has no side effects, and because every
        /// branch assigns literals, it never returns null.
        /// </summary>
        public static string getErrorMessage(int ErrorCode,Language language)
        {
            string msg="";
            string Engmsg = "";
            string Thmsg = "";
            // Only the codes listed below have texts. Codes -14 and -17, positive codes and any
            // other value fall through with both strings empty, so the method returns "".
            switch (ErrorCode)
            {
                // Zero is the success code, which matches the zero checks the reader wrapper
                // methods use before updating their state flags.
                case 0:
                    Engmsg = "NID_SUCCESS";
                    Thmsg = "ทำางานเสร็จสิ้น";
                    break;
                case -1:
                    Engmsg = "NID_INTERNAL_ERROR";
                    Thmsg = "เกิดข้อผิดพลาดภายในระบบ";
                    break;
                case -2:
                    Engmsg = "NID_INVALID_LICENSE";
                    Thmsg = "เครื่องอ่านนี้ใช้ไม่ได้เพราะใบอนุญาตไม่ถูกต้อง";
                    break;
                case -3:
                    Engmsg = "NID_READER_NOT_FOUND";
                    Thmsg = "ไม่พบเครื่องอ่านบัตร";
                    break;
                case -4:
                    Engmsg = "NID_CONNECTION_ERROR";
                    Thmsg = "ไม่สามารถติดต่อกับบัตรได้";
                    break;
                case -5:
                    Engmsg = "NID_GET_PHOTO_ERROR";
                    Thmsg = "ไม่สามารถอ่านรูปภาพถ่ายใบหน้าได้";
                    break;
                case -6:
                    Engmsg = "NID_GET_TEXT_ERROR";
                    Thmsg = "ไม่สามารถอ่านข้อมูลตัวอักษรได้";
                    break;
                case -7:
                    Engmsg = "NID_INVALID_CARD";
                    Thmsg = "บัตรที่อ่านไม่ใช่บัตรประชาชน";
                    break;
                case -8:
                    Engmsg = "NID_UNKNOWN_CARD_VERSION";
                    Thmsg = "ไม่รองรับการใช้งานกับบัตรประชาชนรุ่นนี้";
                    break;
                case -9:
                    Engmsg = "NID_DISCONNECTION_ERROR";
                    Thmsg = "ไม่สามารถยกเลิกการเชื่อมต่อกับเครื่องอ่านบัตรได้";
                    break;
                case -10:
                    Engmsg = "NID_INIT_ERROR";
                    Thmsg = "ยังไม่ได้เรียกใชงานฟังก์ชัน OpenLibNID เพื่อเริ่มต้นการทำงานให้กับ Library";
                    break;
                case -11:
                    Engmsg = "NID_READER_NOT_SUPPORT";
                    Thmsg = "ไม่รองรับการใช้งานกับเครื่องอ่านนี้ หรือ ไม่พบเครื่องอ่านบัตร";
                    break;
                case -12:
                    Engmsg = "NID_LICENSE_FILE_ERROR";
                    Thmsg = "ไม่พบแฟ้มใบอนุญาตหรือแฟ้มใบอนุญาตเสียหาย";
                    break;
                // The English text for -13 keeps its mixed-case form, unlike the other names.
                case -13:
                    Engmsg = "NID_Parameter Error";
                    Thmsg = "พารามิเตอร์ผิดพลาด";
                    break;                
                case -15:
                    Engmsg = "NID_INTERNET_ERROR";
                    Thmsg = "ไม่สามารถติดต่ออินเตอร์เน็ตได้";
                    break;
                case -16:
                    Engmsg = "NID_CARD_NOT_FOUND";
                    Thmsg = "ไม่พบบัตรที่เครื่องอ่าน";
                    break;
                case -18:
                    Engmsg = "NID_LICENSE_UPDATE_ERROR";
                    Thmsg = "อัปเดตแฟ้มใบอนุญาติไม่สำเร็จ";
                    break;
            }
            // These are two separate checks rather than if/else. A Language value other than EN or
            // TH, possible through a cast, leaves msg empty.
            if (language == Language.EN)
                msg = Engmsg;
            if (language == Language.TH)
                msg = Thmsg;
            return msg;
        }
    }
}
