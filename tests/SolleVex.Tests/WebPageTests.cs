/*
 * Drives one running program the way a web page would: each test sends a command object and waits
 * for the reply named after it with an "R" suffix, or for an event ending in "E". The `WebPage`
 * fixture is built once per class, so every test shares one process, one connection and the reader
 * state earlier tests left behind. For that reason each test selects its reader itself. Inserting
 * and removing a card is simulated by writing and deleting `card.txt` in a reader's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SolleVex.Tests
{
    /// <summary>
    /// One running program with two simulated readers, "Reader A" with a card and an empty
    /// "Reader B", and one web page connected to it.
    /// </summary>
    public class WebPage : IDisposable
    {
        internal readonly Agent Agent = new Agent();
        public readonly JObject Greeting;
        /// <summary>
        /// The first three lines must come back as `IDNumber`, `TextData` and `DataStext`. The last
        /// line is not checked in these tests.
        /// </summary>
        public static readonly string[] Card = { "3101700012345", "3101700012345#นาย#สมชาย##ใจดี#Mr.#Somchai##Jaidee#25300101", "12345678103301001ถนนพหลโยธิน", "3B 67 00 00 A1" };
        /// <summary>
        /// `AssertCard` compares only the first `Photo.Length` bytes of the returned photo.
        /// </summary>
        public static readonly byte[] Photo = { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0xFF, 0xD9 };

        public WebPage()
        {
            Agent.Install("0");
            foreach (string reader in new[] { "Reader A", "Reader B" })
            {
                // With an empty file name, `Path.Combine` gives the reader's folder itself.
                Directory.CreateDirectory(Reader(reader, ""));
                File.WriteAllBytes(Reader(reader, "photo.jpg"), Photo);
            }
            // Only Reader A gets a card here. Reader B's card is written and deleted by the tests.
            File.WriteAllLines(Reader("Reader A", "card.txt"), Card);
            Agent.Run();
            // The first message after connecting is kept for `ConnectingGreetsWithTheAgentStatus`.
            Greeting = Agent.Connect();
        }

        public string Reader(string reader, string file)
        {
            // For example, ("Reader B", "card.txt") gives `readers\Reader B\card.txt` under the
            // program's folder.
            return Agent.PathOf(Path.Combine("readers", reader, file));
        }

        public void Dispose()
        {
            Agent.Dispose();
        }
    }

    public class WebPageTests : IClassFixture<WebPage>
    {
        private readonly WebPage page;
        private readonly Agent agent;

        public WebPageTests(WebPage page)
        {
            this.page = page;
            agent = page.Agent;
        }

        private int Select(string reader)
        {
            agent.Send(new { Command = "SelectReader", ReaderName = reader });
            // The tests expect a positive code for a known reader and -3 for an unknown one.
            return (int)agent.Find("SelectReaderR")["ReturnCode"];
        }

        private void ReadIDCard(bool options)
        {
            // One flag sets all four read options. With `false`, the program answers with
            // `AgentStatusE` -1002 instead of card data.
            agent.Send(new { Command = "ReadIDCard", IDNumberRead = options, IDTextRead = options, IDPhotoRead = options, IDSTextRead = options });
        }

        private void SetAutoRead()
        {
            agent.Send(new { Command = "SetAutoReadOptions", AutoRead = true, IDNumberRead = true, IDTextRead = true, IDPhotoRead = true, IDSTextRead = true });
        }

        private static void AssertCard(JObject data)
        {
            Assert.Equal(WebPage.Card[0], (string)data["IDNumber"]);
            Assert.Equal(WebPage.Card[1], (string)data["TextData"]);
            Assert.Equal(WebPage.Card[2], (string)data["DataStext"]);
            // `Take` trims the decoded photo to the sample's length before comparing.
            Assert.Equal(WebPage.Photo, Convert.FromBase64String((string)data["PhotoBase64"]).Take(WebPage.Photo.Length));
            Assert.Equal(0, (int)data["ReturnCode"]);
        }

        [Fact]
        public void ConnectingGreetsWithTheAgentStatus()
        {
            Assert.Equal(1, (int)page.Greeting["AgentStatus"]);
            Assert.Equal("SolmeRia 0.1.0", (string)page.Greeting["AgentName"]);
        }

        [Fact]
        public void ReadersAreListedSelectedAndIdentified()
        {
            agent.Send(new { Command = "GetReaderList" });
            Assert.Equal(new[] { "Reader A", "Reader B" }, agent.Find("GetReaderListR")["ReaderName"].ToObject<string[]>());
            List<string> ids = new List<string>();
            foreach (string reader in new[] { "Reader A", "Reader B" })
            {
                Assert.True(Select(reader) > 0);
                Assert.Equal(reader, (string)agent.Find("SelectReaderR")["ReaderName"]);
                agent.Send(new { Command = "GetReaderID" });
                ids.Add((string)agent.Find("GetReaderIDR")["SIDC_serial"]);
            }
            // Each serial must be 32 upper-case hex digits and differ between the two readers.
            Assert.All(ids, id => Assert.Matches("^[0-9A-F]{32}$", id));
            Assert.NotEqual(ids[0], ids[1]);
        }

        [Fact]
        public void ReadIDCardSendsTheCardsData()
        {
            Select("Reader A");
            ReadIDCard(true);
            AssertCard(agent.Find("ReadIDCardR"));
            // A successful read also reports progress that reaches 100.
            agent.Find("ReadingProgressE", m => (int)m["ReadingProgress"] == 100);
        }

        [Fact]
        public void AutoReadSendsAnInsertedCardAndReportsItsRemoval()
        {
            // A manual read of the empty reader leaves -16 behind, which the auto-read must not send.
            Select("Reader B");
            ReadIDCard(true);
            agent.Find("ReadIDCardR");
            SetAutoRead();
            // `ReturnCode` 0 means the auto-read options were accepted.
            Assert.Equal(0, (int)agent.Find("SetAutoReadOptionsR")["ReturnCode"]);

            File.WriteAllLines(page.Reader("Reader B", "card.txt"), WebPage.Card);
            agent.Find("CardStatusChangeE", m => (string)m["ReaderName"] == "Reader B" && (int)m["CardStatus"] == 1);
            // The auto-read event carries the same fields and values as a manual `ReadIDCardR`.
            AssertCard(agent.Find("AutoReadDataE"));

            // The buffer is cleared before the removal, so the -16 status found next comes from
            // this removal and not from an earlier message.
            agent.Clear();
            File.Delete(page.Reader("Reader B", "card.txt"));
            agent.Find("CardStatusChangeE", m => (string)m["ReaderName"] == "Reader B" && (int)m["CardStatus"] == -16);
        }

        [Fact]
        public void AutoReadGoesOnAfterACardPulledOutBeforeItIsReadWhileNoPageIsOnline()
        {
            // The page that leaves takes the agent offline, and the page that stays turns auto-read on.
            agent.AnotherPageComesAndGoes();
            SetAutoRead();
            agent.Find("SetAutoReadOptionsR");
            // Out again before the auto-read connects to it, 2 s after it was seen.
            File.WriteAllLines(page.Reader("Reader B", "card.txt"), WebPage.Card);
            // At 700 ms the card is removed well inside the 2 s noted above.
            Thread.Sleep(700);
            File.Delete(page.Reader("Reader B", "card.txt"));
            // This waits out the point at which the pulled-out card would have been read before a
            // page connects again.
            Thread.Sleep(3000);

            agent.Connect();
            SetAutoRead();
            File.WriteAllLines(page.Reader("Reader B", "card.txt"), WebPage.Card);
            // Auto-read still delivers a new card after the failed one.
            AssertCard(agent.Find("AutoReadDataE"));
            File.Delete(page.Reader("Reader B", "card.txt"));
            agent.Find("CardStatusChangeE", m => (string)m["ReaderName"] == "Reader B" && (int)m["CardStatus"] == -16);
        }

        [Fact]
        public void LicenceAndSoftwareAreDescribedAndTheLicenceUpdateIsRefused()
        {
            agent.Send(new { Command = "GetLicenseInfo" });
            Assert.Equal("TEST LICENCE 2026", (string)agent.Find("GetLicenseInfoR")["LicenseInfo"]);
            agent.Send(new { Command = "GetSoftwareInfo" });
            // Splitting on '#' must give exactly three non-empty parts, with the agent's name in
            // the middle.
            string[] info = ((string)agent.Find("GetSoftwareInfoR")["AgentInfo"]).Split('#');
            Assert.Equal(3, info.Length);
            Assert.Equal("SolmeRia 0.1.0", info[1]);
            Assert.DoesNotContain("", info);

            // The licence file is read first so the refused update can be shown to have left it
            // unchanged.
            string licence = File.ReadAllText(agent.PathOf("RDNIDLib.DLW"));
            agent.Send(new { Command = "UpdateLicenseFile" });
            Assert.Equal(-15, (int)agent.Find("UpdateLicenseFileR")["ReturnCode"]);
            Assert.Equal(licence, File.ReadAllText(agent.PathOf("RDNIDLib.DLW")));
        }

        [Fact]
        public void CommandsThatCannotBeDoneAnswerWithTheirErrorCodes()
        {
            // -3 answers a reader name that is not in the list.
            Assert.Equal(-3, Select("Nobody"));

            Select("Reader B");
            ReadIDCard(true);
            // On an empty reader, progress reports `ReadingStatus` -1 before the reply arrives.
            agent.Find("ReadingProgressE", m => (int)m["ReadingStatus"] == -1);
            JObject empty = agent.Find("ReadIDCardR");
            Assert.Equal(-16, (int)empty["ReturnCode"]);
            // A missing field casts to null, which concatenates as "", so this proves each data
            // field is empty or absent.
            Assert.Equal("", (string)empty["IDNumber"] + (string)empty["TextData"] + (string)empty["DataStext"] + (string)empty["PhotoBase64"]);

            Select("Reader A");
            ReadIDCard(false);
            Assert.Equal(-1002, (int)agent.Find("AgentStatusE")["AgentStatus"]);
        }
    }
}
