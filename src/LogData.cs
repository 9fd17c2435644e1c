/*
 * Downloads one of the station's two data logs over TCP into Module1.records, shows one page of it
 * in the grid and six charts, and writes every record to a CSV file. Get_log_data sends an 8-byte
 * command and keeps each received line, split at ';', until the station closes the stream. It then
 * closes the client and resets the page to 1 before Calc_max_page and Plot_data redraw. Each
 * download therefore needs a fresh Open_connection.
 */
namespace MSC {
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class Log {
        // 1 = the station's data log, 2 = the remote sensor's, read on the connection that
        // Module1.Open_connection opened, until the station closes it
        private void Get_log_data(int source) {
            NetworkStream stream = Module1.tcpclnt.GetStream();
            byte[] command = Encoding.ASCII.GetBytes(source == 1 ? "get_sta " : "get_rem ");
            stream.Write(command, 0, command.Length);
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            Module1.records.Clear();
            string line;
            while ((line = reader.ReadLine()) != null) {
                Module1.records.Add(line.Split(';'));
            }
            reader.Close();
            Module1.tcpclnt.Close();
            Module1.records_received = Module1.records.Count;
            this.TB_PAGE.Value = 1;
            this.Calc_max_page();
            this.Plot_data();
        }

        // shows the records of page Module1.page, TB_VAL_PP records a page
        private void Plot_data() {
            Chart[] charts = new Chart[] { this.CHART_TEMP, this.CHART_RH, this.CHART_PRESS, this.CHART_UVA, this.CHART_UVB, this.CHART_UVI };
            int per_page = Convert.ToInt16(this.TB_VAL_PP.Value);
            // With 25 records at 10 a page, page 3 gives first 20 and last Min(30, 25) = 25, so
            // records 20 to 24 are shown. An empty log gives last 0, and the loop shows nothing.
            int first = (Module1.page - 1) * per_page;
            int last = Math.Min(first + per_page, Module1.records_received);
            this.GRID.Rows.Clear();
            foreach (Chart chart in charts) {
                chart.Series[0].Points.Clear();
            }
            for (int i = first; i < last; i++) {
                string[] record = Module1.records[i];
                this.GRID.Rows.Add(record);
                for (int j = 0; j < charts.Length; j++) {
                    // Field 0 is the X label, and chart j plots field j+1 (temperature from field
                    // 1 through UVI from field 6). Every record therefore needs at least seven
                    // fields, with numbers in invariant format, or the indexing or double.Parse
                    // throws partway through the page.
                    charts[j].Series[0].Points.AddXY(record[0], double.Parse(record[j + 1], CultureInfo.InvariantCulture));
                }
            }
        }

        private void cSVDatiCompletiToolStripMenuItem_Click(object sender, EventArgs e) {
            this.saveFileExport1.FileName = "Export.csv";
            this.saveFileExport1.DefaultExt = ".csv";
            if ((this.saveFileExport1.ShowDialog() == DialogResult.OK) && (this.saveFileExport1.FileName != "")) {
                this.Cursor = Cursors.WaitCursor;
                StreamWriter writer = new StreamWriter(this.saveFileExport1.FileName);
                writer.Write("DATA;TEMP;RH%;PRESS mBar;UVA mW/cm2;UVB mW/cm2;UVI\r\n");
                for (int i = 0; i < Module1.records_received; i++) {
                    // A ';' follows every field, the last one too, so each record line ends with a
                    // separator, unlike the header.
                    foreach (string value in Module1.records[i]) {
                        writer.Write(value);
                        writer.Write(";");
                    }
                    writer.Write("\r\n");
                }
                writer.Close();
                this.Cursor = Cursors.Default;
                MessageBox.Show("Esportazione completata");
            }
        }
    }
}
