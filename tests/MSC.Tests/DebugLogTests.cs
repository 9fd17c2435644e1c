/*
 * Tests the Debug Log window, opened from the main menu, against the station process or a Device
 * that gives a fixed answer. They check the shown text and the message boxes each action raises,
 * as collected by Answer. In the expected text, each line ended by CR LF is followed by '<', and
 * the analysis heading with its counters comes after the last line.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MSC.Tests
{
    public class DebugLogTests : ProgramTest
    {
        private const string Analysis = "--- analisi dati prefissati ---";

        [Fact]
        public void OpensWithTheStationsLogAndLeggiReadsItAfreshEachTime()
        {
            using (StationProcess station = new StationProcess(new string[0], new string[0]))
            {
                DebugLog debug = Open<DebugLog>("Debug Log");
                TextBox text = Find<TextBox>(debug, "TB_1");
                Assert.Empty(Answer(() => Wait(() => text.Text.Contains(Analysis))));
                Assert.StartsWith(station.LogLine + "<" + Analysis, text.Text);
                for (int read = 2; read <= 3; read++)
                {
                    Assert.Empty(Answer(() => Click(debug, "BT_READ")));
                    Assert.EndsWith(" get_log", station.LogLine);
                    // Each Log.txt entry is a date, a time and the command, three words. The word
                    // count divided by three is therefore the number of reads so far, the opening
                    // read included: 6 words after the second read give 2.
                    Assert.Equal(read, station.LogLine.Split(' ').Length / 3);
                    Assert.StartsWith(station.LogLine + "<" + Analysis, text.Text);
                }
            }
        }

        // the log's lines as a device writes them, the last one cut short
        [Fact]
        public void LeggiReadsEveryLineAndCountsTheRecords()
        {
            string record = "$" + new string('A', 38);
            // The last line has no CR LF and ends only when the device closes the connection. It
            // appears without a '<', and the test expects the "no break" box for it.
            using (new Device("primo\r\n" + record + "A6\r\n" + record + "A7\r\n$corto\r\nultimo"))
            {
                DebugLog debug = Open<DebugLog>("Debug Log");
                TextBox text = Find<TextBox>(debug, "TB_1");
                Assert.Equal(new[] { "no break" }, Answer(() => Wait(() => text.Text.Contains(Analysis))));
                // Carriage returns are dropped before splitting, so the text is compared line by
                // line, counters included.
                Assert.Equal(new[] { "primo<" + record + "A6<" + record + "A7<$corto<ultimo" + Analysis,
                    "count_riga_aperta: 1", "count_dati_incompleti: 1", "count_dati_cheksum_error: 1", "count_no_get_comand: 0",
                    "count_status_repot: 0", "count_status_error: 0", "count_dati_prefissati: 1" }, text.Text.Replace("\r", "").Split('\n'));
            }
        }

        [Fact]
        public void WithoutStationOneErroreBoxAndNoLoop()
        {
            Open<DebugLog>("Debug Log");
            // The condition never holds, so events run for the full 2 seconds, and any repeated
            // read would raise more boxes; exactly one must appear.
            var boxes = Answer(() => Wait(() => false, 2000));
            Assert.Single(boxes);
            Assert.StartsWith("Errore ", boxes[0]);
        }

        [Fact]
        public void CancellaEmptiesTheStationsLogAndReadsItAgain()
        {
            using (StationProcess station = new StationProcess(new string[0], new string[0]))
            {
                DebugLog debug = Open<DebugLog>("Debug Log");
                TextBox text = Find<TextBox>(debug, "TB_1");
                Answer(() => Wait(() => text.Text.Contains(Analysis)));
                Assert.Equal(new[] { "file cancellato" }, Answer(() => Click(debug, "BT_CLEAR")));
                // Clearing empties Log.txt, and the read that follows appends its own get_log
                // entry, leaving exactly one line.
                Assert.Single(File.ReadAllLines(Path.Combine(station.Folder, "Log.txt")));
                Assert.StartsWith(station.LogLine + "<" + Analysis, text.Text);
            }
        }

        [Fact]
        public void EsportaWritesTheTextShown()
        {
            using (new StationProcess(new string[0], new string[0]))
            {
                DebugLog debug = Open<DebugLog>("Debug Log");
                TextBox text = Find<TextBox>(debug, "TB_1");
                Answer(() => Wait(() => text.Text.Contains(Analysis)));
                string file = TempFile();
                Assert.Equal(new[] { "Esportazione completata" }, Answer(() => Click(debug, "BT_EXPORT"), file));
                Assert.Equal(text.Text, File.ReadAllText(file));
            }
        }
    }
}
