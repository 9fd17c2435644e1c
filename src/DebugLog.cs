/*
 * Fetches a log from a remote device over TCP, shows it in a text box, checks each received line
 * and adds a block of counts at the end. It can also send a one-byte clear command and save the
 * text box to a file. The caller passes host and port strings to the constructor. On Load a 200 ms
 * timer is started, and its single tick runs the first read. BT_READ_Click sends "get_log " and
 * then reads one byte at a time on the UI thread until the peer closes the stream, building lines
 * in data_str and tallying them in the counter fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime;
using System.Threading;
using System.IO;


namespace MSC
{
    public class DebugLog : Form
    {
        /// <summary>
        /// Per-read tallies, reset at the start of each parse: lines not starting with '$', '$'
        /// lines whose length is not 42, '$' lines failing the checksum, and n_dati for the '$'
        /// lines that pass.
        /// </summary>
        int count_riga_aperta = 0, count_dati_incompleti = 0, n_dati = 0, count_dati_ck_error = 0;
        int count_no_get = 0;
        int count_sts_report = 0, count_err_report = 0;

        private Button BT_READ;
        private Button BT_CLEAR;
        private TextBox TB_1;
        private Button BT_EXPORT;
        private Label LB_STATUS;
        private SaveFileDialog saveFileExport1;
        private System.Windows.Forms.Timer timer2;
        private IContainer components;

        /// <summary>
        /// One-byte buffer for the command that BT_CLEAR_Click sends; its value is set again right
        /// before each send.
        /// </summary>
        byte[] send_byte = new byte[] { 0x0f };
        /// <summary>
        /// Only stores the endpoint strings. port_s is parsed when a read starts, so a non-numeric
        /// port shows up then as an error box, not here.
        /// </summary>
        public DebugLog(string ip_from_form_1, string port_from_form_1)
        {
            InitializeComponent();
            ip_s = ip_from_form_1;
            port_s = port_from_form_1;
        }
        public string ip_s, port_s;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DebugLog));
            BT_READ = new Button();
            BT_CLEAR = new Button();
            TB_1 = new TextBox();
            BT_EXPORT = new Button();
            LB_STATUS = new Label();
            saveFileExport1 = new SaveFileDialog();
            timer2 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // BT_READ
            // 
            BT_READ.Location = new Point(12, 12);
            BT_READ.Name = "BT_READ";
            BT_READ.Size = new Size(99, 23);
            BT_READ.TabIndex = 0;
            BT_READ.Text = "Leggi Log.txt";
            BT_READ.UseVisualStyleBackColor = true;
            BT_READ.Click += new EventHandler(BT_READ_Click);
            // 
            // BT_CLEAR
            // 
            BT_CLEAR.Location = new Point(117, 12);
            BT_CLEAR.Name = "BT_CLEAR";
            BT_CLEAR.Size = new Size(99, 23);
            BT_CLEAR.TabIndex = 1;
            BT_CLEAR.Text = "Cancella Log.txt";
            BT_CLEAR.UseVisualStyleBackColor = true;
            BT_CLEAR.Click += new EventHandler(BT_CLEAR_Click);
            // 
            // TB_1
            // 
            TB_1.Location = new Point(12, 42);
            TB_1.Multiline = true;
            TB_1.Name = "TB_1";
            TB_1.ScrollBars = ScrollBars.Vertical;
            TB_1.Size = new Size(700, 707);
            TB_1.TabIndex = 2;
            // 
            // BT_EXPORT
            // 
            BT_EXPORT.Location = new Point(617, 12);
            BT_EXPORT.Name = "BT_EXPORT";
            BT_EXPORT.Size = new Size(99, 23);
            BT_EXPORT.TabIndex = 3;
            BT_EXPORT.Text = "Esporta Log.txt";
            BT_EXPORT.UseVisualStyleBackColor = true;
            BT_EXPORT.Click += new EventHandler(BT_EXPORT_Click);
            // 
            // LB_STATUS
            // 
            LB_STATUS.AutoSize = true;
            LB_STATUS.Location = new Point(222, 17);
            LB_STATUS.Name = "LB_STATUS";
            LB_STATUS.Size = new Size(0, 13);
            LB_STATUS.TabIndex = 4;
            // 
            // timer2
            // 
            timer2.Interval = 200;
            timer2.Tick += new EventHandler(timer2_Tick);
            // 
            // DebugLog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(724, 761);
            Controls.Add(LB_STATUS);
            Controls.Add(BT_EXPORT);
            Controls.Add(TB_1);
            Controls.Add(BT_CLEAR);
            Controls.Add(BT_READ);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "DebugLog";
            Text = "DebugLog";
            Load += new EventHandler(DebugLog_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Writes the whole text box, summary block included, to the chosen path. A cancelled
        /// dialog or an empty name writes nothing.
        /// </summary>
        private void BT_EXPORT_Click(object sender, EventArgs e)
        {
            saveFileExport1.FileName = "LOG.txt";
            saveFileExport1.DefaultExt = ".txt";

            if (saveFileExport1.ShowDialog() == System.Windows.Forms.DialogResult.OK && saveFileExport1.FileName != string.Empty)
            {
                string log_name = saveFileExport1.FileName;
                Cursor = Cursors.WaitCursor;
                // An existing file at the chosen path is overwritten.
                StreamWriter wstream = new StreamWriter(log_name);
                wstream.Write(TB_1.Text);
                wstream.Close();
                Cursor = Cursors.Default;
                MessageBox.Show("Esportazione completata");
            }
        }



        private void timer2_Tick(object sender, EventArgs e)
        {
            // Stopping before the read makes the timer fire only once per Load, so the form is on
            // screen before the blocking read takes the UI thread.
            timer2.Stop();
            BT_READ_Click("BT_READ", null);
        }

        private void DebugLog_Load(object sender, EventArgs e)
        {
            timer2.Start();
        }

        private void BT_CLEAR_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // This uses the first entry of Form1.wlan_str and the fixed port 2055, not
                // ip_s/port_s. After the byte is sent the log is read again so the text box shows
                // the device's new state.
                string ip2 = Form1.wlan_str[0];
                string port2 = "2055";
                TcpClient tcpclnt;
                NetworkStream stream2;
                Int32 port;
                port = Convert.ToInt32(port2);
                tcpclnt = new TcpClient();
                tcpclnt.Connect(ip2, port);
                stream2 = tcpclnt.GetStream();
                send_byte[0] = 0x0f; //clear comando 15
                try
                {
                    stream2.Write(send_byte, 0, 1);
                }
                catch (System.IO.IOException exw)
                {
                    MessageBox.Show("exw ee " + exw);
                    stream2.Close();
                    tcpclnt.Close();
                    try
                    {
                        Thread.Sleep(50);
                    }
                    catch
                    {
                    }
                    BT_READ_Click("BT_READ", e);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("eex " + ex);
                    stream2.Close();
                    tcpclnt.Close();
                    try
                    {
                        Thread.Sleep(50);
                    }
                    catch
                    {
                    }
                    BT_READ_Click("BT_READ", e);
                }
                stream2.Close();
                tcpclnt.Close();
                Cursor = Cursors.Default;
                // The read runs before the confirmation box, so the message appears only after the
                // refreshed log is on screen.
                BT_READ_Click("BT_READ", e);
                MessageBox.Show("file cancellato");
            }
            catch (System.Exception errr)
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Errore " + errr);
                return;
            }
        }

        /// <summary>
        /// Called by the button, the startup timer, BT_CLEAR_Click and its own error handlers.
        /// sender and e are not used.
        /// </summary>
        private void BT_READ_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string data_str = "";
                TcpClient tcpclnt;
                NetworkStream stream2;
                Int32 port;
                port = Convert.ToInt32(port_s);
                tcpclnt = new TcpClient();

                tcpclnt.Connect(ip_s, port);
                stream2 = tcpclnt.GetStream();
                Byte[] data_to_tx = new Byte[255];
                Byte[] data_read = new Byte[1];
                data_str = "";
                // The trailing space is part of the request, so eight ASCII bytes are sent.
                data_to_tx = System.Text.Encoding.ASCII.GetBytes("get_log ");
                try
                {
                    stream2.Write(data_to_tx, 0, data_to_tx.Length);
                    TB_1.Text = "";
                    LB_STATUS.Text = "";
                    for (int i = 0; i < TB_1.Text.Length;)
                    {
                        int key = int.Parse(TB_1.Text.Substring(i, 2),
                        System.Globalization.NumberStyles.HexNumber);
                        int n = stream2.Read(data_read, 0, 1);
                        if (n <= 0)
                        {
                            MessageBox.Show("no data");
                        }
                        if (data_read[0] != (Byte)key)
                        {
                            MessageBox.Show("err dato ricevuto " + (data_read[0] % 96 + 32).ToString() + "," + TB_1.Text.Substring(i, 2));
                        }
                        i += 2;
                        LB_STATUS.Text = "Attendere ricezione....";
                        LB_STATUS.Update();
                    }
                }
                catch (System.IO.IOException exw)
                {
                    // On a failed request the connection is closed and, after a 50 ms pause, the
                    // whole read starts again on a fresh connection. The return keeps this call
                    // from going on with the closed stream.
                    MessageBox.Show("exw ff " + exw);
                    stream2.Close();
                    tcpclnt.Close();
                    Cursor = Cursors.Default;
                    try
                    {
                        Thread.Sleep(50);
                    }
                    catch
                    {
                    }
                    LB_STATUS.Text = "Errore1 ricezione....";
                    LB_STATUS.Update();
                    BT_READ_Click("BT_READ", e);
                    return;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("eex " + ex);
                    stream2.Close();
                    tcpclnt.Close();
                    Cursor = Cursors.Default;
                    try
                    {
                        Thread.Sleep(50);
                    }
                    catch
                    {
                    }

                    LB_STATUS.Text = "Errore2 ricezione....";
                    LB_STATUS.Update();
                    BT_READ_Click("BT_READ", e);
                    return;
                }
                // Counters restart on every read, so the summary describes only this transfer.
                n_dati = 0;
                count_riga_aperta = 0;
                count_dati_incompleti = 0;
                count_dati_ck_error = 0;
                LB_STATUS.Text = "";
                LB_STATUS.Update();
                // Reads one byte per pass. The loop ends when Read returns 0, meaning the peer
                // closed the stream, or when an exception goes to the outer catch.
                while (true)
                {
                    int n = 0,ciclo=0;
                    byte []d=new byte[1];
                    while (true)
                    {
                        LB_STATUS.Text = "---ricezione---";
                        // Update forces a repaint, because this loop holds the UI thread and no
                        // paint messages are handled until it returns.
                        LB_STATUS.Update();
                        n = stream2.Read(d, 0, 1);
                        if (n > 0)
                        {
                            break;
                        }
                        else if (n == 0)
                        {
                            if (data_str != "")
                            {
                                MessageBox.Show("no break");
                            }
                            break;
                        }
                        if (ciclo == 10)
                        {
                            MessageBox.Show("no 10 loop");
                            break;
                        }
                        MessageBox.Show("no bytes");
                        ciclo = ciclo + 1;
                    }

                    LB_STATUS.Text = "";
                    LB_STATUS.Update();
                    // At end of stream, any partial line is appended as it stands, without the '<'
                    // marker and without being counted.
                    if (n == 0)
                    {
                        TB_1.Text += data_str;
                        break;
                    }
                    // CR and LF are not kept; they only end a line. Any other byte outside 32..127
                    // becomes a space, so each byte adds exactly one character.
                    if (d[0] != 0x0d && d[0] != 0x0a)
                    {
                        if (d[0] < 32 || d[0] >= 128)
                        {

                            data_str += ' ';
                            
                        }
                        else
                        {
                            char ch = Convert.ToChar(d[0]);
                            data_str += ch;
                        }
                    }
                    else if (data_str != "")
                    {
                        // An end-of-line byte with an empty buffer is ignored, so a CRLF pair or a
                        // blank line adds no entry. A finished line gets '<' appended, and that
                        // marker is counted in the length test below.
                        data_str += '<';
                        if (data_str[0] != '$')
                        {
                            count_riga_aperta = count_riga_aperta + 1;
                        }
                        else
                        {
                            // A full record is 42 characters including the marker: '$' at index 0,
                            // payload at 1..38, two hex checksum digits at 39..40 and '<' at 41.
                            if (data_str.Length != 42)
                            {
                                count_dati_incompleti = count_dati_incompleti + 1;
                            }
                            else
                            {
                                // n_dati is raised here and lowered again on a checksum mismatch,
                                // so in the end it counts only records that pass.
                                n_dati = n_dati + 1;
                                int check = 0;
                                // Adds the character codes at indexes 1..38, taking the result
                                // modulo 256 at each step, which equals the total modulo 256.
                                // Example: codes summing to 4660 (0x1234) give check 0x34, which
                                // must match "34" at index 39. A '*' in the payload instead adds
                                // the values of the next two hex digits and ends the sum.
                                for (int i = 0; i <= 37; i++)
                                {
                                    if (data_str[i + 1] == '*')
                                    {
                                        for (int d1 = 0; d1 < 2; d1++)
                                        {
                                            i++;
                                            try
                                            {
                                                check += int.Parse(data_str.Substring(i + 1, 1), System.Globalization.NumberStyles.HexNumber);
                                            }
                                            catch
                                            {
                                                count_dati_ck_error = count_dati_ck_error + 1;
                                                count_dati_incompleti = count_dati_incompleti - 1;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        check = (check + Convert.ToInt32(data_str[i + 1])) % 256;
                                    }
                                }
                                // Convert.ToInt16 with base 16 throws on a non-hex pair. That
                                // exception reaches the outer catch and ends the read with an
                                // error box.
                                if (check != Convert.ToInt16(data_str.Substring(39, 2), 16))
                                {
                                    count_dati_ck_error = count_dati_ck_error + 1;
                                    n_dati = n_dati - 1;
                                }
                            }
                         }
                        // The line is appended with its '<' marker but with no line break, so
                        // records follow one another on the same text line.
                        TB_1.Text += data_str;
                        data_str = "";
                    }
                    TB_1.Update();
                    // Moving the caret to the end and scrolling keeps the newest data in view
                    // while bytes arrive.
                    TB_1.SelectionStart = TB_1.Text.Length;
                    TB_1.ScrollToCaret(); //scroll
                }
                stream2.Close();
                tcpclnt.Close();
                Cursor = Cursors.Default;


                // The summary starts right after the last received character, since records end in
                // '<' rather than a line break.
                TB_1.Text = TB_1.Text + "--- analisi dati prefissati ---\r\n" +
                    "count_riga_aperta: " + count_riga_aperta.ToString() + "\r\n" +
                     "count_dati_incompleti: " + count_dati_incompleti.ToString() + "\r\n" +
                    "count_dati_cheksum_error: " + count_dati_ck_error.ToString() + "\r\n" +
                    "count_no_get_comand: " + count_no_get.ToString() + "\r\n" +
                     "count_status_repot: " + count_sts_report.ToString() + "\r\n" +
                     "count_status_error: " + count_err_report.ToString() + "\r\n" +
                     "count_dati_prefissati: " + n_dati.ToString();
                TB_1.Text = TB_1.Text.Replace("\n", "\r\n"); //senno text.update non rende giustizia
                TB_1.Update();
                TB_1.SelectionStart = TB_1.Text.Length;
                TB_1.ScrollToCaret(); //scroll
            }
            catch (System.Exception errr)
            {
                // A failure outside the request step, such as a refused connection or a bad port,
                // restores the cursor and stops without retrying.
                Cursor = Cursors.Default;
                MessageBox.Show("Errore " + errr);
                return;
            }

        }
    }
}
