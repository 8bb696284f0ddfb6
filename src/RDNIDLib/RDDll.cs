/*
 * Wraps the native ID card reader library in static methods that convert strings to and from code
 * page 874 byte buffers, call the RDNID functions and store each call's result in ErrorCode. The
 * calls follow an order: OpenNIDLib loads and attaches the library, selectReader gets the handle
 * kept in mCard, connectCard opens the card, and the read methods then fill fixed-size buffers
 * through that handle. The Select_Reader and connect_card flags track reader and card state so
 * that selectReader and GetRidDD can disconnect or select first.
 */
using RDNIDLib;
using System;
using RDNIDWRAPPER;
using SolleVex;

namespace RDNIDLib
{
    class RDDll
    {   
        public static bool Select_Reader { get; set; }
        public static bool connect_card { get; set; }
        private static IntPtr mNIDLibHandle = IntPtr.Zero;
        /// <summary>
        /// Handle returned by selectReaderRD; the same value also serves as that call's status, and
        /// it is passed to the reader and card calls below.
        /// </summary>
        private static IntPtr mCard;

        /// <summary>
        /// Decodes a zero-terminated buffer: l counts the bytes before the first zero. Code page
        /// 874 maps each byte to one character, so l is also the character count. Bytes 41 42 00 43
        /// therefore give "AB".
        /// </summary>
        private static String ByteToString(byte[] b)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(874);
            int l = 0;
            while (b[l] != 0)
            {
                l++;
            }
            String msg = enc.GetString(b);
            msg = msg.Substring(0, l);
            return msg;

        }

        /// <summary>
        /// Converts a UTF-16 string to code page 874 bytes for the native calls; a null string
        /// yields null, and no terminating zero byte is appended.
        /// </summary>
        private static byte[] String2Byte(string s)
        {
            if (s == null)
                return null;
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(874);

            System.Text.Encoding uni = System.Text.Encoding.Unicode;
            byte[] a = uni.GetBytes(s);
            return System.Text.Encoding.Convert(uni, enc, a);
        }
        public static int ErrorCode = 0;

        public RDDll()
        {

        }
        /// <summary>
        /// Closes the native library whenever an instance is finalized, even though the working
        /// members are static.
        /// </summary>
        ~RDDll()
        {
            RDNIDWRAPPER.RDNID.closeNIDLibRD();
        }

        public static int OpenNIDLib(string LICfile)
        {
            // The three calls must run in this order: open with the license path, fetch the
            // library handle into mNIDLibHandle, then attach with that handle. Only the attach
            // result is kept in ErrorCode and returned.
            byte[] files = String2Byte(LICfile);
            int result = RDNIDWRAPPER.RDNID.openNIDLibRD(files);
            result = RDNIDWRAPPER.RDNID.getNIDLibHandleDD(ref mNIDLibHandle);
            result= RDNIDWRAPPER.RDNID.attachLibZD(mNIDLibHandle);
            ErrorCode = result;
            return result;
        }


        public static int CloseNIDLib()
        {
            int result = RDNIDWRAPPER.RDNID.closeNIDLibRD();
            ErrorCode = result;
            return result;
        }
        public static string[] getReaderListRD()
        {
            byte[] data = new byte[2048];
            int len = data.Length;
            int result = RDNIDWRAPPER.RDNID.getReaderListRD(data, len);
            ErrorCode = result;
            // A zero or negative result returns null; otherwise the decoded text is split on
            // semicolons, so "R1;R2" gives two reader names.
            if (result <= 0) return null;
            string msg = ByteToString(data);
            string[] reader_list = msg.Split(';');
            return reader_list;
        }
        public static string getReaderListRD2()
        {
            byte[] data = new byte[2048];
            int len = data.Length;
            int result = RDNIDWRAPPER.RDNID.getReaderListRD(data, len);
            ErrorCode = result;
            // Same query as getReaderListRD, but it returns the unsplit text, or an empty string
            // when the result is zero or negative.
            if (result <= 0) return "";
            string msg = ByteToString(data);
            return msg;
        }
        
        public static IntPtr selectReader(string reader)
        {
            // A connected card is disconnected before another reader is selected.
            if (connect_card)
            {
                disconnectCard();
            }
            byte[] b_reader = String2Byte(reader);
            mCard = RDNIDWRAPPER.RDNID.selectReaderRD(b_reader);
            ErrorCode = (int)mCard;
            // A positive handle counts as success; Select_Reader is set then but is not cleared on
            // failure.
            if (ErrorCode > 0)
            {
                Select_Reader = true;
            }
            return mCard;
        }

        public static int deselectReader()
        {
            int result = RDNIDWRAPPER.RDNID.deselectReaderRD(mCard);
            ErrorCode = result;
            if (ErrorCode == 0)
            {
                Select_Reader = false;
            }
            return result;
        }

        public static int connectCard()
        {
            int result = RDNIDWRAPPER.RDNID.connectCardRD(mCard);
            ErrorCode = result;
            // The flags change only on a zero result, so a failed connect or disconnect keeps the
            // previous state.
            if (ErrorCode == 0)
            {
                connect_card = true;

            }
            return result;
        }

        public static int disconnectCard()
        {
            int result = RDNIDWRAPPER.RDNID.disconnectCardRD(mCard);
            ErrorCode = result;
            if (ErrorCode == 0)
            {
                connect_card = false;
            }
            return result;
        }

        public static string getNIDNumber()
        {
            byte[] data = new byte[30];
            // The result is stored but not checked, and the buffer is decoded either way.
            int result = RDNIDWRAPPER.RDNID.getNIDNumberRD(mCard, data);
            ErrorCode = result;
            string msg = ByteToString(data);
            return msg;
        }

        public static string GetNIDData()
        {
            byte[] data = new byte[1024];
            int result = RDNIDWRAPPER.RDNID.getNIDTextRD(mCard, data, data.Length);
            ErrorCode = result;
            string msg = ByteToString(data);
            // Besides the decoded text, the raw 1024-byte buffer is kept in global.NIDData.
            global.NIDData = data;
            return msg;
        }

        public static byte[] GetNIDPicture()
        {
            byte[] data = new byte[5 * 1024];
            int data_length = data.Length;
            // The length reported through data_length is not applied; the full 5120-byte buffer is
            // returned.
            int result = RDNIDWRAPPER.RDNID.getNIDPhotoRD(mCard, data, out data_length);
            ErrorCode = result;
            return data;
        }

        public static string GetSoftwareInfoRD()
        {
            byte[] data = new byte[1024];
            int result = RDNIDWRAPPER.RDNID.getSoftwareInfoRD(data);
            string msg = ByteToString(data);
            ErrorCode = result;
            return msg;
        }
        public static string GetLicenseInfoRD()
        {
            byte[] data = new byte[1024];
            int result = RDNIDWRAPPER.RDNID.getLicenseInfoRD(data);
            string msg = ByteToString(data);
            ErrorCode = result;
            return msg;
        }

        public static int Getlicensefile(string pathfile)
        {
            byte[] pathfiles = String2Byte(pathfile);
            int result = RDNIDWRAPPER.RDNID.updateLicenseFileRD(pathfiles);
            ErrorCode = result;
            return result;
        }

        public static string GetRidDD()
        {
            // Makes sure a reader is selected, using global.AutoReadername, and that no card is
            // connected before the 16-byte value is read.
            if (!Select_Reader)
            {
                selectReader(global.AutoReadername);
            }
            if (connect_card)
            {
                disconnectCard();
            }
            byte[] data = new byte[16];
            int result = RDNIDWRAPPER.RDNID.getRidDD(mCard, data);
            ErrorCode = result;
            // Formats the 16 bytes as uppercase hex with no separators, 32 characters in all;
            // bytes 0A FF start the string as "0AFF".
            return BitConverter.ToString(data).Replace("-", string.Empty);
        }
        public static string getSoftwareInfoZD()
        {
            byte[] data = new byte[1024];
            int result = RDNIDWRAPPER.RDNID.getSoftwareInfoZD(data);
            ErrorCode = result;
            string msg = ByteToString(data);
            return msg;
        }
        public static string GetSTextZD()
        {
            byte[] reqdata = String2Byte("STextD");
            byte[] data = new byte[1024];
            int result = RDNIDWRAPPER.RDNID.getSTextZD(mCard, reqdata, data);
            ErrorCode = result;
            string msg = "";
            // Text is decoded only on a zero result; any other result returns an empty string.
            if(result==0)
                msg = ByteToString(data);
            return msg;
        }
    }
}
