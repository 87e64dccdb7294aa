/*
 * Tests four behaviours. Crypto round-trips a paper's XML. Crypto ignores key characters after the
 * sixteenth. Randoms yields each number of a range once. Logger appends to a file. The log test
 * moves the process's current directory to a fresh temporary folder and always restores it
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace JalraTro.Tests
{
    public class JobTests
    {
        // The key MainScreen.DecryptFile opens every .CK paper with.
        const string PaperKey = "YOUR_PAPER_DECRYPTION_KEY";

        const string Paper = "<PAPER><EXAMTITLE>Networks - Basics</EXAMTITLE><EXAM><QUESTION>What is 2+2?</QUESTION>"
            + "<OPTA>3</OPTA><OPTB>4</OPTB><CORRECT>B</CORRECT><EXPLANATION>Sum.</EXPLANATION></EXAM></PAPER>";

        [Fact]
        public void PaperEncryptedUnderTheKeyDecryptsToTheSameXml()
        {
            var crypto = new Crypto();

            Assert.Equal(Paper, crypto.Decrypt(crypto.Encrypt(Paper, PaperKey), PaperKey));
        }

        [Fact]
        public void OnlyTheFirstSixteenBytesOfTheKeyCount()
        {
            var crypto = new Crypto();
            // Sealing under only the first 16 characters and opening under the full key, or under
            // those 16 plus a different tail, succeeds only if key material past 16 characters is
            // discarded.
            string sealedByShortKey = crypto.Encrypt(Paper, PaperKey.Substring(0, 16));

            Assert.Equal(Paper, crypto.Decrypt(sealedByShortKey, PaperKey));
            Assert.Equal(Paper, crypto.Decrypt(sealedByShortKey, PaperKey.Substring(0, 16) + "anything else"));
        }

        [Fact]
        public void RandomOrderYieldsEveryQuestionOfTheRangeOnce()
        {
            var randoms = new Randoms();
            randoms.Customize_Random(3, 9);

            // Customize_Random(3, 9) covers seven numbers, so seven draws sorted must equal
            // exactly 3 through 9, with no repeats and no gaps.
            var drawn = Enumerable.Range(1, 7).Select(randoms.GetRandomValue).OrderBy(n => n);

            Assert.Equal(Enumerable.Range(3, 7), drawn);
        }

        [Fact]
        public void LogAppendsToTheDaysFile()
        {
            string previous = Directory.GetCurrentDirectory();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Directory.SetCurrentDirectory(folder);
                Logger.WriteLog("first message");
                Logger.WriteLog("second message");

                // Reading from the temporary folder checks that WriteLog resolves file_name
                // against the current directory.
                string log = File.ReadAllText(Path.Combine(folder, Logger.file_name));
                Assert.Contains("first message", log);
                Assert.Contains("second message", log);
            }
            finally
            {
                // The directory is restored first, since Windows will not delete the process's
                // current working directory.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }
    }
}
