/*
 * Tests the Log window: downloads through BT_STAZIONE or BT_REMOTO, paging with BT_NEXT, BT_PREV,
 * TB_PAGE and TB_VAL_PP, and both CSV exports. Each test gets a new Log, opened from the main menu
 * in the constructor. The tests read LB_PAGE as page/pages and LB_RECORD as last record
 * shown/total, and check that the grid rows and the six chart series hold exactly the current
 * page.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MSC.Tests
{
    public class LogTests : ProgramTest
    {
        private const string Header = "DATA;TEMP;RH%;PRESS mBar;UVA mW/cm2;UVB mW/cm2;UVI";
        private readonly Log log;
        /// <summary>
        /// 25 records at 10 a page make 3 pages, the last holding 5.
        /// </summary>
        private readonly string[] records = StationProcess.Records(25, 10);

        public LogTests()
        {
            log = Open<Log>("Log");
        }

        [Fact]
        public void StazioneFillsGridAndChartsAndWithoutStationChangesNothing()
        {
            string[] station = StationProcess.Records(3, 20);
            using (new StationProcess(station, records))
            {
                Click(log, "BT_STAZIONE");
            }
            Assert.Equal("Dati Ricevuti", Find<Label>(log, "LB_STATUS").Text);
            AssertShown(station);
            // The station process stopped when the using block ended, so this click finds no
            // station and must leave the earlier records shown.
            Click(log, "BT_STAZIONE");
            Assert.Equal("Stazione non trovata", Find<Label>(log, "LB_STATUS").Text);
            AssertShown(station);
        }

        [Fact]
        public void RemotoShowsTheRemoteSensorsRecords()
        {
            string[] remote = StationProcess.Records(4, 5);
            using (new StationProcess(records, remote))
            {
                Click(log, "BT_REMOTO");
            }
            Assert.Equal("Dati Ricevuti", Find<Label>(log, "LB_STATUS").Text);
            AssertShown(remote);
        }

        [Fact]
        public void AnEmptyDataLogClearsWhatWasShownOnOnePage()
        {
            using (new StationProcess(records, new string[0]))
            {
                Click(log, "BT_STAZIONE");
                Click(log, "BT_REMOTO");
            }
            // An empty log still reports one page, with 0 of 0 records.
            AssertPage("1/1", "0/0", new string[0]);
        }

        [Fact]
        public void PagesMoveThroughTheRecords()
        {
            Download(records);
            AssertPage("1/3", "10/25", records.Take(10));
            Click(log, "BT_NEXT");
            AssertPage("2/3", "20/25", records.Skip(10).Take(10));
            Click(log, "BT_NEXT");
            // Next on the last page stays on page 3.
            Click(log, "BT_NEXT");
            AssertPage("3/3", "25/25", records.Skip(20));
            Click(log, "BT_PREV");
            AssertPage("2/3", "20/25", records.Skip(10).Take(10));
            Find<NumericUpDown>(log, "TB_PAGE").Value = 3;
            AssertPage("3/3", "25/25", records.Skip(20));
            // With 20 a page there are 2 pages, so page 3 no longer exists. The window shows page
            // 2: first (2-1)*20 = 20, last Min(40, 25) = 25.
            Find<NumericUpDown>(log, "TB_VAL_PP").Value = 20;
            AssertPage("2/2", "25/25", records.Skip(20));
        }

        [Fact]
        public void MoreThan127PagesAreCountedAndShown()
        {
            string[] many = StationProcess.Records(1300, 10);
            Download(many);
            AssertPage("1/130", "10/1300", many.Take(10));
            // Setting page 128 and clicking Next must reach page 129, that is, records 1280 to
            // 1289.
            Find<NumericUpDown>(log, "TB_PAGE").Value = 128;
            Click(log, "BT_NEXT");
            AssertPage("129/130", "1290/1300", many.Skip(1280).Take(10));
        }

        [Fact]
        public void CsvDatiVisualizzatiExportsThePageShown()
        {
            Download(records);
            Click(log, "BT_NEXT");
            Assert.Equal(records.Skip(10).Take(10), Export("cSVDatiVisualizzatiToolStripMenuItem"));
        }

        [Fact]
        public void CsvDatiCompletiExportsEveryRecord()
        {
            Download(records);
            Assert.Equal(records, Export("cSVDatiCompletiToolStripMenuItem"));
        }

        [Fact]
        public void EsciClosesTheWindow()
        {
            Menu(log, "esciToolStripMenuItem");
            Assert.True(log.IsDisposed);
        }

        // the station's records, 10 a page
        private void Download(string[] station)
        {
            using (new StationProcess(station, new string[0]))
            {
                // Set before the download so that the page counts follow 10 a page.
                Find<NumericUpDown>(log, "TB_VAL_PP").Value = 10;
                Click(log, "BT_STAZIONE");
            }
        }

        // the records of the exported file, each as the station sent it
        private IEnumerable<string> Export(string item)
        {
            string file = TempFile();
            Assert.Equal(new[] { "Esportazione completata" }, Answer(() => Menu(log, item), file));
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(Header, lines[0]);
            // Every field is followed by ';', so TrimEnd gives back the station's line; lines from
            // Records never end in an empty field.
            Assert.All(lines.Skip(1), line => Assert.EndsWith(";", line));
            return lines.Skip(1).Select(line => line.TrimEnd(';'));
        }

        private void AssertPage(string page, string record, IEnumerable<string> shown)
        {
            Assert.Equal(page, Find<Label>(log, "LB_PAGE").Text);
            Assert.Equal(record, Find<Label>(log, "LB_RECORD").Text);
            AssertShown(shown.ToArray());
        }

        private void AssertShown(string[] shown)
        {
            DataGridView grid = Find<DataGridView>(log, "GRID");
            // Each row's cells, rejoined with ';', must equal the station's line, so the grid
            // holds one column per field, in order.
            Assert.Equal(shown, grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(";", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))));
            string[] charts = { "CHART_TEMP", "CHART_RH", "CHART_PRESS", "CHART_UVA", "CHART_UVB", "CHART_UVI" };
            for (int j = 0; j < charts.Length; j++)
            {
                // Chart j holds field j+1 parsed in the invariant culture. For example,
                // Records(25, 10) gives the temperature chart 10.5, 11.5 and so on.
                Assert.Equal(shown.Select(line => double.Parse(line.Split(';')[j + 1], CultureInfo.InvariantCulture)),
                    Find<Chart>(log, charts[j]).Series[0].Points.Select(point => point.YValues[0]));
            }
        }
    }
}
