// Stand-in for the reader vendor's RDNIDWRAPPER.RDNID, the wrapper over its native libraries
// RDNIDLibW.DLL and ZDLib.DLL, which no registry serves. It reads the cards of the simulated
// readers in SimulatedReaders (the folder readers/ beside the program). Text goes in and out in
// code page 874, zero-terminated; the status codes are those of src/RDNIDWRAPPER/RDERROR.cs.
// It also stands in for the vendor's licence server, which always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Stubs;

namespace RDNIDWRAPPER
{
    public static class RDNID
    {
        private const int NID_SUCCESS = 0;
        private const int NID_READER_NOT_FOUND = -3;
        private const int NID_GET_PHOTO_ERROR = -5;
        private const int NID_INIT_ERROR = -10;
        private const int NID_LICENSE_FILE_ERROR = -12;
        private const int NID_PARAMETER_ERROR = -13;
        private const int NID_INTERNET_ERROR = -15;
        private const int NID_CARD_NOT_FOUND = -16;

        private static readonly Encoding Thai = Encoding.GetEncoding(874);

        /// <summary>
        /// The licence file that openNIDLibRD was given; null while the library is not open.
        /// </summary>
        private static string licenseFile;

        /// <summary>
        /// The selected reader names; a reader's handle is its index plus one.
        /// </summary>
        private static readonly List<string> handles = new List<string>();

        private static string Text(byte[] b)
        {
            int l = Array.IndexOf(b, (byte)0);
            return Thai.GetString(b, 0, l < 0 ? b.Length : l);
        }

        private static int Put(string s, byte[] buffer)
        {
            byte[] b = Thai.GetBytes(s);
            int l = Math.Min(b.Length, buffer.Length - 1);
            Array.Copy(b, buffer, l);
            buffer[l] = 0;
            return NID_SUCCESS;
        }

        private static int Reader(IntPtr handle, out string reader)
        {
            reader = null;
            if (licenseFile == null)
                return NID_INIT_ERROR;
            int i = (int)handle - 1;
            if (i < 0 || i >= handles.Count || !SimulatedReaders.Exists(handles[i]))
                return NID_READER_NOT_FOUND;
            reader = handles[i];
            return NID_SUCCESS;
        }

        private static int Card(IntPtr handle, out string[] card)
        {
            string reader;
            card = null;
            int result = Reader(handle, out reader);
            if (result != NID_SUCCESS)
                return result;
            card = SimulatedReaders.Card(reader);
            return card == null ? NID_CARD_NOT_FOUND : NID_SUCCESS;
        }

        private static int CardLine(IntPtr handle, int line, byte[] data)
        {
            string[] card;
            int result = Card(handle, out card);
            if (result != NID_SUCCESS)
                return result;
            return Put(line < card.Length ? card[line] : "", data);
        }

        public static int openNIDLibRD(byte[] licenseFilePath)
        {
            string path = Text(licenseFilePath);
            if (!File.Exists(path))
                return NID_LICENSE_FILE_ERROR;
            licenseFile = path;
            return NID_SUCCESS;
        }

        public static int getNIDLibHandleDD(ref IntPtr handle)
        {
            return NID_SUCCESS;
        }

        public static int attachLibZD(IntPtr handle)
        {
            return NID_SUCCESS;
        }

        public static int closeNIDLibRD()
        {
            licenseFile = null;
            return NID_SUCCESS;
        }

        /// <summary>
        /// The reader names joined by ";"; returns their count.
        /// </summary>
        public static int getReaderListRD(byte[] data, int length)
        {
            if (licenseFile == null)
                return NID_INIT_ERROR;
            string[] readers = SimulatedReaders.Names();
            if (readers == null)
                return NID_READER_NOT_FOUND;
            Put(string.Join(";", readers), data);
            return readers.Length;
        }

        /// <summary>
        /// The handle doubles as the status: positive for a reader, else the error code.
        /// </summary>
        public static IntPtr selectReaderRD(byte[] reader)
        {
            if (licenseFile == null)
                return (IntPtr)NID_INIT_ERROR;
            string name = Text(reader);
            if (!SimulatedReaders.Exists(name))
                return (IntPtr)NID_READER_NOT_FOUND;
            if (!handles.Contains(name))
                handles.Add(name);
            return (IntPtr)(handles.IndexOf(name) + 1);
        }

        public static int deselectReaderRD(IntPtr handle)
        {
            return NID_SUCCESS;
        }

        public static int connectCardRD(IntPtr handle)
        {
            string[] card;
            return Card(handle, out card);
        }

        public static int disconnectCardRD(IntPtr handle)
        {
            return NID_SUCCESS;
        }

        public static int getNIDNumberRD(IntPtr handle, byte[] data)
        {
            return CardLine(handle, 0, data);
        }

        public static int getNIDTextRD(IntPtr handle, byte[] data, int length)
        {
            return CardLine(handle, 1, data);
        }

        public static int getSTextZD(IntPtr handle, byte[] request, byte[] data)
        {
            if (Text(request) != "STextD")
                return NID_PARAMETER_ERROR;
            return CardLine(handle, 2, data);
        }

        /// <summary>
        /// photo.jpg's bytes, as many as fit, and its whole length.
        /// </summary>
        public static int getNIDPhotoRD(IntPtr handle, byte[] data, out int length)
        {
            string[] card;
            length = 0;
            int result = Card(handle, out card);
            if (result != NID_SUCCESS)
                return result;
            string photo = Path.Combine(SimulatedReaders.Folder(handles[(int)handle - 1]), "photo.jpg");
            if (!File.Exists(photo))
                return NID_GET_PHOTO_ERROR;
            byte[] bytes = File.ReadAllBytes(photo);
            length = bytes.Length;
            Array.Copy(bytes, data, Math.Min(bytes.Length, data.Length));
            return NID_SUCCESS;
        }

        /// <summary>
        /// A 16-byte reader id: the MD5 of the reader's name.
        /// </summary>
        public static int getRidDD(IntPtr handle, byte[] data)
        {
            string reader;
            int result = Reader(handle, out reader);
            if (result != NID_SUCCESS)
                return result;
            using (MD5 md5 = MD5.Create())
                Array.Copy(md5.ComputeHash(Encoding.UTF8.GetBytes(reader)), data, 16);
            return NID_SUCCESS;
        }

        public static int getSoftwareInfoRD(byte[] data)
        {
            return Put("RDNIDLib stand-in (stubs/RDNID.cs) over the simulated readers in readers/", data);
        }

        public static int getSoftwareInfoZD(byte[] data)
        {
            return Put("ZDLib stand-in (stubs/RDNID.cs)", data);
        }

        /// <summary>
        /// The first line of the licence file that openNIDLibRD was given.
        /// </summary>
        public static int getLicenseInfoRD(byte[] data)
        {
            if (licenseFile == null)
                return NID_INIT_ERROR;
            using (StreamReader sr = File.OpenText(licenseFile))
                return Put(sr.ReadLine() ?? "", data);
        }

        /// <summary>
        /// The vendor's licence server is not reached: the update always fails as a connection
        /// error, and the licence file is never written.
        /// </summary>
        public static int updateLicenseFileRD(byte[] licenseFilePath)
        {
            return NID_INTERNET_ERROR;
        }
    }
}
