// Part of the stand-ins in stubs/: the simulated card-reader device that both stand-ins see.
// It is the folder readers/ beside the program: each sub-folder is a reader named by the folder,
// and a card is in a reader while its folder holds card.txt (UTF-8: ID number, text data, SText
// data, optional ATR in hex), with an optional photo.jpg beside it.
using System;
using System.IO;
using System.Text;

namespace Stubs
{
    static class SimulatedReaders
    {
        public static string Folder(string reader)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readers", reader);
        }

        /// <summary>
        /// The reader names in ordinal order, or null when there is none.
        /// </summary>
        public static string[] Names()
        {
            if (!Directory.Exists(Folder("")))
                return null;
            string[] names = Directory.GetDirectories(Folder(""));
            if (names.Length == 0)
                return null;
            for (int i = 0; i < names.Length; i++)
                names[i] = Path.GetFileName(names[i]);
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        public static bool Exists(string reader)
        {
            return Array.IndexOf(Names() ?? new string[0], reader) >= 0;
        }

        /// <summary>
        /// The lines of the reader's card.txt, or null when no card is in it.
        /// </summary>
        public static string[] Card(string reader)
        {
            try
            {
                return File.ReadAllLines(Path.Combine(Folder(reader), "card.txt"), Encoding.UTF8);
            }
            catch (IOException)
            {
                // FileNotFound and DirectoryNotFound: the card or the reader was taken away.
                return null;
            }
        }
    }
}
