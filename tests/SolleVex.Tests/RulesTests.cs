/*
 * Checks the settings reader and the error-message lookup by calling them directly and then
 * reading the static fields of `global` that `Readconfig` fills. Every read overwrites the same
 * static fields, so each assertion only holds for the file read just before it. The test writes
 * three files in turn: the default one, one with this product's name and an older version, and one
 * with another product's name.
 */
using System;
using System.IO;
using RDNIDWRAPPER;
using SoldeTo;
using Xunit;

namespace SolleVex.Tests
{
    public class RulesTests : IDisposable
    {
        /// <summary>
        /// `GetTempFileName` creates an empty file with a unique name, and `Dispose` deletes it
        /// after the test.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void SettingsAreReadAnOldVersionIsRewrittenAndAnotherProductIsIgnored()
        {
            Utility.Createconfig(file);
            Utility.Readconfig(file);
            Assert.Equal(14820, global.glport);
            Assert.Equal("/TDKWAgent", global.glpath);
            Assert.Equal(1, global.glAutoRunApp);

            string product = Utility.GetProductname();
            File.WriteAllText(file, product + ":0.0.9\r\nPort:15002\r\nPath:/Second\r\nAutoRunApp:0");
            Utility.Readconfig(file);
            Assert.Equal(15002, global.glport);
            Assert.Equal("/Second", global.glpath);
            Assert.Equal(0, global.glAutoRunApp);
            // Only the version after the product name is rewritten. The values and the CRLF line
            // layout stay as they were.
            Assert.Equal(product + ":0.1.0\r\nPort:15002\r\nPath:/Second\r\nAutoRunApp:0", File.ReadAllText(file));

            File.WriteAllText(file, "Other:0.1.0\r\nPort:15003\r\nPath:/Third\r\nAutoRunApp:1");
            Utility.Readconfig(file);
            // The values are still those of the second read, so a file with another product's name
            // changes nothing.
            Assert.Equal(15002, global.glport);
            Assert.Equal("/Second", global.glpath);
            Assert.Equal(0, global.glAutoRunApp);
        }

        [Fact]
        public void ErrorMessagesNameTheCodeInEnglishAndThaiAndUnknownCodesNothing()
        {
            Assert.Equal("NID_CARD_NOT_FOUND", RDERROR.getErrorMessage(-16, RDERROR.Language.EN));
            Assert.Equal("ไม่พบบัตรที่เครื่องอ่าน", RDERROR.getErrorMessage(-16, RDERROR.Language.TH));
            // An unknown code gives an empty string in both languages rather than failing.
            Assert.Equal("", RDERROR.getErrorMessage(-14, RDERROR.Language.EN));
            Assert.Equal("", RDERROR.getErrorMessage(-14, RDERROR.Language.TH));
        }
    }
}
