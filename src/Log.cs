/*
 * Fetches logged station readings and shows them one page at a time in a read-only grid and six
 * line charts, with an export of the grid to a semicolon-separated file. All paging state lives in
 * the static fields Module1.page, Module1.max_page and Module1.records_received, which every
 * handler here reads and writes. The two fetch buttons reset to page 1, open a connection, then
 * call Get_log_data with mode 1 or 2. The navigation handlers change the page, rewrite the page
 * and record labels, then call Plot_data to redraw.
 */
namespace MSC {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class Log : Form {
        /// <summary>
        /// Read from the windir environment variable in the constructor; it is null when that
        /// variable is not set.
        /// </summary>
        private string windir;
        /// <summary>
        /// Address and port strings from the form that opens this window, passed unchanged to
        /// Module1.Open_connection by both fetch buttons.
        /// </summary>
        public string ip_s;
        public string port_s;
        private Label LB_STATUS;
        private Label label3;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem esciToolStripMenuItem;
        private Chart CHART_TEMP;
        private Chart CHART_RH;
        private Chart CHART_PRESS;
        private Chart CHART_UVA;
        private Chart CHART_UVB;
        private Chart CHART_UVI;
        private GroupBox Grafici;
        private Button BT_STAZIONE;
        private DataGridView GRID;
        private Button BT_REMOTO;
        private Button BT_PREV;
        private Button BT_NEXT;
        private NumericUpDown TB_VAL_PP;
        private Label LB_PAGE;
        private Label LB_RECORD;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label4;
        private ToolStripMenuItem esportaToolStripMenuItem;
        private ToolStripMenuItem cSVDatiVisualizzatiToolStripMenuItem;
        private ToolStripMenuItem cSVDatiCompletiToolStripMenuItem;
        private NumericUpDown TB_PAGE;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn Temp;
        private DataGridViewTextBoxColumn RH;
        private DataGridViewTextBoxColumn Pres;
        private DataGridViewTextBoxColumn UVA;
        private DataGridViewTextBoxColumn UVB;
        private DataGridViewTextBoxColumn UVI;
        private GroupBox groupBox2;
        private SaveFileDialog saveFileExport1;
        private IContainer components;

        /// <summary>
        /// Resets the shared paging state to page 1 of 1, so navigation starts from the first page
        /// even if Module1 still holds values from earlier use.
        /// </summary>
        public Log(string ip_from_form_1, string port_from_form_1) {
            this.InitializeComponent();
            this.ip_s = ip_from_form_1;
            this.port_s = port_from_form_1;
            this.windir = Environment.GetEnvironmentVariable("windir");
            Module1.page = 1;
            Module1.max_page = 1;
        }

        /// <summary>
        /// Computes the page count as records divided by page size, rounded up. For example, 250
        /// records at 100 per page gives 250/100 = 2, and the remainder of 50 adds one, so 3 pages.
        /// TB_VAL_PP has a minimum of 10, so the divisor is never zero.
        /// </summary>
        private void Calc_max_page() {
            Module1.max_page = Module1.records_received / Convert.ToInt16(this.TB_VAL_PP.Value);
            if ((Module1.records_received % Convert.ToInt16(this.TB_VAL_PP.Value)) != 0) {
                Module1.max_page = Module1.max_page + 1;
            }
            // With no records the division yields 0. Forcing 1 keeps the labels at 1/1 and keeps
            // TB_PAGE.Maximum no lower than its Minimum of 1.
            Module1.max_page = Module1.records_received != 0 ? Module1.max_page : 1;
            this.LB_PAGE.Text = Convert.ToString(Module1.page) + '/' + Convert.ToString(Module1.max_page);
            // Before the last page, the shown-record count is page times page size (page 2 of 3
            // gives "200/250"). The last page may be partial, so it shows the total instead
            // ("250/250").
            if (Module1.page < Module1.max_page) {
                this.LB_RECORD.Text = Convert.ToString(Module1.page * Convert.ToInt16(this.TB_VAL_PP.Value)) + '/' + Convert.ToString(Module1.records_received);
            }
            else {
                this.LB_RECORD.Text = Convert.ToString(Module1.records_received) + '/' + Convert.ToString(Module1.records_received);
            }
            // Caps the page spinner so TB_PAGE_ValueChanged can only select an existing page.
            this.TB_PAGE.Maximum = Module1.max_page;
        }

        /// <summary>
        /// Moves forward one page, but only once records have been received.
        /// </summary>
        private void BT_NEXT_Click(object sender, EventArgs e) {
            if (Module1.records_received > 0) {
                Module1.page = Module1.page + 1;
                // Past the last page, the increment is undone and nothing is redrawn or
                // relabelled.
                if (Module1.page > Module1.max_page) {
                    Module1.page = Module1.max_page;
                }
                else {
                    this.LB_PAGE.Text = Convert.ToString(Module1.page) + '/' + Convert.ToString(Module1.max_page);
                    if (Module1.page < Module1.max_page) {
                        this.LB_RECORD.Text = Convert.ToString(Module1.page * Convert.ToInt16(this.TB_VAL_PP.Value)) + '/' + Convert.ToString(Module1.records_received);
                    }
                    else {
                        this.LB_RECORD.Text = Convert.ToString(Module1.records_received) + '/' + Convert.ToString(Module1.records_received);
                    }
                    this.Plot_data();
                }
            }
        }

        /// <summary>
        /// Moves back one page; going below page 1 is undone and nothing is redrawn.
        /// </summary>
        private void BT_PREV_Click(object sender, EventArgs e) {
            if (Module1.records_received > 0) {
                Module1.page = Module1.page - 1;
                if (Module1.page <= 0) {
                    Module1.page = 1;
                }
                else {
                    this.LB_PAGE.Text = Convert.ToString(Module1.page) + '/' + Convert.ToString(Module1.max_page);
                    if (Module1.page < Module1.max_page) {
                        this.LB_RECORD.Text = Convert.ToString(Module1.page * Convert.ToInt16(this.TB_VAL_PP.Value)) + '/' + Convert.ToString(Module1.records_received);
                    }
                    else {
                        this.LB_RECORD.Text = Convert.ToString(Module1.records_received) + '/' + Convert.ToString(Module1.records_received);
                    }
                    this.Plot_data();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as BT_STAZIONE_Click, but requests log data with mode 2 instead of
        /// 1.
        /// </summary>
        private void BT_REMOTO_Click(object sender, EventArgs e) {
            Module1.page = 1;
            // A nonzero result from Open_connection counts as connected. Zero only sets the
            // not-found status and fetches nothing.
            if (Module1.Open_connection(this.ip_s, this.port_s) != 0) {
                Module1.Sleep(200u);
                this.Get_log_data(2);
                this.LB_STATUS.Text = "Dati Ricevuti";
            }
            else {
                this.LB_STATUS.Text = "Stazione non trovata";
            }
        }

        /// <summary>
        /// Resets to page 1 before fetching, so the new data is first drawn from its start.
        /// </summary>
        private void BT_STAZIONE_Click(object sender, EventArgs e) {
            Module1.page = 1;
            if (Module1.Open_connection(this.ip_s, this.port_s) != 0) {
                Module1.Sleep(200u);
                this.Get_log_data(1);
                this.LB_STATUS.Text = "Dati Ricevuti";
            }
            else {
                this.LB_STATUS.Text = "Stazione non trovata";
            }
        }

        private void esciToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The finally block ensures the base form is disposed even if disposing the owned
        /// components throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        private void DisposeComponents() {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Builds and places every control, with BeginInit/SuspendLayout before the settings and
        /// EndInit/ResumeLayout after, so they apply in one pass. It wires all event handlers and
        /// sets TB_VAL_PP to 10 through 3000 in steps of 50, starting at 100. TB_PAGE starts fixed
        /// at 1 until Calc_max_page raises its maximum. Each chart has one indexed line series and
        /// a Y axis that does not start at zero.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            Series series = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Series series4 = new Series();
            Series series5 = new Series();
            Series series6 = new Series();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Log));
            this.BT_STAZIONE = new Button();
            this.GRID = new DataGridView();
            this.Data = new DataGridViewTextBoxColumn();
            this.Temp = new DataGridViewTextBoxColumn();
            this.RH = new DataGridViewTextBoxColumn();
            this.Pres = new DataGridViewTextBoxColumn();
            this.UVA = new DataGridViewTextBoxColumn();
            this.UVB = new DataGridViewTextBoxColumn();
            this.UVI = new DataGridViewTextBoxColumn();
            this.BT_REMOTO = new Button();
            this.LB_STATUS = new Label();
            this.label3 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.esportaToolStripMenuItem = new ToolStripMenuItem();
            this.cSVDatiVisualizzatiToolStripMenuItem = new ToolStripMenuItem();
            this.cSVDatiCompletiToolStripMenuItem = new ToolStripMenuItem();
            this.esciToolStripMenuItem = new ToolStripMenuItem();
            this.CHART_TEMP = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CHART_RH = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CHART_PRESS = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CHART_UVA = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CHART_UVB = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CHART_UVI = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Grafici = new GroupBox();
            this.BT_PREV = new Button();
            this.BT_NEXT = new Button();
            this.TB_VAL_PP = new NumericUpDown();
            this.LB_PAGE = new Label();
            this.LB_RECORD = new Label();
            this.groupBox1 = new GroupBox();
            this.TB_PAGE = new NumericUpDown();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.saveFileExport1 = new SaveFileDialog();
            ((ISupportInitialize) this.GRID).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize) this.CHART_TEMP).BeginInit();
            ((ISupportInitialize) this.CHART_RH).BeginInit();
            ((ISupportInitialize) this.CHART_PRESS).BeginInit();
            ((ISupportInitialize) this.CHART_UVA).BeginInit();
            ((ISupportInitialize) this.CHART_UVB).BeginInit();
            ((ISupportInitialize) this.CHART_UVI).BeginInit();
            this.Grafici.SuspendLayout();
            ((ISupportInitialize) this.TB_VAL_PP).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.TB_PAGE).BeginInit();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.BT_STAZIONE.Location = new Point(9, 40);
            this.BT_STAZIONE.Name = "BT_STAZIONE";
            this.BT_STAZIONE.Size = new Size(0x4b, 0x17);
            this.BT_STAZIONE.TabIndex = 0;
            this.BT_STAZIONE.Text = "STAZIONE";
            this.BT_STAZIONE.UseVisualStyleBackColor = true;
            this.BT_STAZIONE.Click += new EventHandler(this.BT_STAZIONE_Click);
            this.GRID.AllowUserToAddRows = false;
            this.GRID.AllowUserToDeleteRows = false;
            this.GRID.AllowUserToOrderColumns = true;
            this.GRID.AllowUserToResizeRows = false;
            this.GRID.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.GRID.BackgroundColor = SystemColors.ControlDark;
            this.GRID.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.GRID.ColumnHeadersDefaultCellStyle = style;
            this.GRID.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewColumn[] dataGridViewColumns = new DataGridViewColumn[] { this.Data, this.Temp, this.RH, this.Pres, this.UVA, this.UVB, this.UVI };
            this.GRID.Columns.AddRange(dataGridViewColumns);
            this.GRID.EditMode = DataGridViewEditMode.EditOnEnter;
            this.GRID.GridColor = SystemColors.ControlLight;
            this.GRID.Location = new Point(12, 0x68);
            this.GRID.Name = "GRID";
            this.GRID.ReadOnly = true;
            this.GRID.RowHeadersWidth = 60;
            this.GRID.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GRID.RowTemplate.Height = 0x12;
            this.GRID.RowTemplate.ReadOnly = true;
            this.GRID.Size = new Size(0x273, 0x34e);
            this.GRID.TabIndex = 2;
            this.Data.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Temp.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Temp.HeaderText = "Temp °C";
            this.Temp.Name = "Temp";
            this.Temp.ReadOnly = true;
            this.Temp.Width = 0x4b;
            this.RH.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.RH.HeaderText = "RH %";
            this.RH.Name = "RH";
            this.RH.ReadOnly = true;
            this.RH.Width = 60;
            this.Pres.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Pres.HeaderText = "Pres hPa";
            this.Pres.Name = "Pres";
            this.Pres.ReadOnly = true;
            this.Pres.Width = 0x4b;
            this.UVA.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.UVA.HeaderText = "UVA mW/cmq";
            this.UVA.Name = "UVA";
            this.UVA.ReadOnly = true;
            this.UVB.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.UVB.HeaderText = "UVB mW/cmq";
            this.UVB.Name = "UVB";
            this.UVB.ReadOnly = true;
            this.UVI.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.UVI.HeaderText = "UVI";
            this.UVI.Name = "UVI";
            this.UVI.ReadOnly = true;
            this.UVI.Width = 0x26;
            this.BT_REMOTO.Location = new Point(0x5a, 40);
            this.BT_REMOTO.Name = "BT_REMOTO";
            this.BT_REMOTO.Size = new Size(0x4b, 0x17);
            this.BT_REMOTO.TabIndex = 3;
            this.BT_REMOTO.Text = "REMOTO";
            this.BT_REMOTO.UseVisualStyleBackColor = true;
            this.BT_REMOTO.Click += new EventHandler(this.BT_REMOTO_Click);
            this.LB_STATUS.AutoSize = true;
            this.LB_STATUS.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.LB_STATUS.Location = new Point(0x2d, 14);
            this.LB_STATUS.Name = "LB_STATUS";
            this.LB_STATUS.Size = new Size(0x57, 0x10);
            this.LB_STATUS.TabIndex = 13;
            this.LB_STATUS.Text = "Disconnesso";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(6, 14);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2a, 0x10);
            this.label3.TabIndex = 12;
            this.label3.Text = "Stato:";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = RightToLeft.No;
            this.menuStrip1.Size = new Size(0x770, 0x18);
            this.menuStrip1.TabIndex = 14;
            this.menuStrip1.Text = "menuStrip1";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.esportaToolStripMenuItem, this.esciToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(0x25, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.esportaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.cSVDatiVisualizzatiToolStripMenuItem, this.cSVDatiCompletiToolStripMenuItem });
            this.esportaToolStripMenuItem.Name = "esportaToolStripMenuItem";
            this.esportaToolStripMenuItem.Size = new Size(0x98, 0x16);
            this.esportaToolStripMenuItem.Text = "Esporta";
            this.cSVDatiVisualizzatiToolStripMenuItem.Name = "cSVDatiVisualizzatiToolStripMenuItem";
            this.cSVDatiVisualizzatiToolStripMenuItem.Size = new Size(0xb1, 0x16);
            this.cSVDatiVisualizzatiToolStripMenuItem.Text = "CSV dati visualizzati";
            this.cSVDatiVisualizzatiToolStripMenuItem.Click += new EventHandler(this.cSVDatiVisualizzatiToolStripMenuItem_Click);
            this.cSVDatiCompletiToolStripMenuItem.Name = "cSVDatiCompletiToolStripMenuItem";
            this.cSVDatiCompletiToolStripMenuItem.Size = new Size(0xb1, 0x16);
            this.cSVDatiCompletiToolStripMenuItem.Text = "CSV dati completi";
            this.cSVDatiCompletiToolStripMenuItem.Click += new EventHandler(this.cSVDatiCompletiToolStripMenuItem_Click);
            this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
            this.esciToolStripMenuItem.Size = new Size(0x98, 0x16);
            this.esciToolStripMenuItem.Text = "Esci";
            this.esciToolStripMenuItem.Click += new EventHandler(this.esciToolStripMenuItem_Click);
            this.CHART_TEMP.BackColor = Color.Transparent;
            this.CHART_TEMP.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_TEMP.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_TEMP.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_TEMP.Legends["Legend1"].Enabled = false;
            this.CHART_TEMP.Location = new Point(0, 0x13);
            this.CHART_TEMP.Name = "CHART_TEMP";
            this.CHART_TEMP.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series.ChartArea = "ChartArea1";
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.IsXValueIndexed = true;
            series.Legend = "Legend1";
            series.Name = "Temperatura";
            this.CHART_TEMP.Series.Add(series);
            this.CHART_TEMP.Size = new Size(0x27b, 300);
            this.CHART_TEMP.TabIndex = 15;
            this.CHART_TEMP.Text = "Temperatura";
            this.CHART_TEMP.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("Temperatura") { Name = "Temperatura" });
            this.CHART_RH.BackColor = Color.Transparent;
            this.CHART_RH.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_RH.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_RH.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_RH.Legends["Legend1"].Enabled = false;
            this.CHART_RH.Location = new Point(0, 0x134);
            this.CHART_RH.Name = "CHART_RH";
            this.CHART_RH.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = Color.Red;
            series2.IsXValueIndexed = true;
            series2.Legend = "Legend1";
            series2.Name = "Umidità";
            this.CHART_RH.Series.Add(series2);
            this.CHART_RH.Size = new Size(0x27b, 300);
            this.CHART_RH.TabIndex = 0x10;
            this.CHART_RH.Text = "Umidità";
            this.CHART_RH.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("Umidità") { Name = "Umidità" });
            this.CHART_PRESS.BackColor = Color.Transparent;
            this.CHART_PRESS.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_PRESS.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_PRESS.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_PRESS.Legends["Legend1"].Enabled = false;
            this.CHART_PRESS.Location = new Point(0, 0x257);
            this.CHART_PRESS.Name = "CHART_PRESS";
            this.CHART_PRESS.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = Color.Blue;
            series3.IsXValueIndexed = true;
            series3.Legend = "Legend1";
            series3.Name = "Pressione";
            this.CHART_PRESS.Series.Add(series3);
            this.CHART_PRESS.Size = new Size(0x27b, 300);
            this.CHART_PRESS.TabIndex = 0x11;
            this.CHART_PRESS.Text = "Pressione";
            this.CHART_PRESS.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("Pressione") { Name = "Pressione" });
            this.CHART_UVA.BackColor = Color.Transparent;
            this.CHART_UVA.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_UVA.ChartAreas["ChartArea1"].AxisX.IsStartedFromZero = false;
            this.CHART_UVA.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_UVA.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_UVA.Legends["Legend1"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            this.CHART_UVA.Legends["Legend1"].Enabled = false;
            this.CHART_UVA.Location = new Point(0x263, 0x13);
            this.CHART_UVA.Name = "CHART_UVA";
            this.CHART_UVA.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = Color.FromArgb(0xff, 0x80, 0);
            series4.IsXValueIndexed = true;
            series4.Legend = "Legend1";
            series4.Name = "UVA";
            this.CHART_UVA.Series.Add(series4);
            this.CHART_UVA.Size = new Size(0x27b, 300);
            this.CHART_UVA.TabIndex = 0x12;
            this.CHART_UVA.Text = "UVA";
            this.CHART_UVA.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("UVA") { Name = "UVA" });
            this.CHART_UVB.BackColor = Color.Transparent;
            this.CHART_UVB.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_UVB.ChartAreas["ChartArea1"].AxisX.IsStartedFromZero = false;
            this.CHART_UVB.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_UVB.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_UVB.Legends["Legend1"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            this.CHART_UVB.Legends["Legend1"].Enabled = false;
            this.CHART_UVB.Location = new Point(0x263, 0x134);
            this.CHART_UVB.Name = "CHART_UVB";
            this.CHART_UVB.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = Color.Aqua;
            series5.IsXValueIndexed = true;
            series5.Legend = "Legend1";
            series5.Name = "UVB";
            this.CHART_UVB.Series.Add(series5);
            this.CHART_UVB.Size = new Size(0x27b, 300);
            this.CHART_UVB.TabIndex = 0x15;
            this.CHART_UVB.Text = "UVB";
            this.CHART_UVB.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("UVB") { Name = "UVB" });
            this.CHART_UVI.BackColor = Color.Transparent;
            this.CHART_UVI.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1"));
            this.CHART_UVI.ChartAreas["ChartArea1"].AxisX.IsStartedFromZero = false;
            this.CHART_UVI.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            this.CHART_UVI.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1"));
            this.CHART_UVI.Legends["Legend1"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            this.CHART_UVI.Legends["Legend1"].Enabled = false;
            this.CHART_UVI.Location = new Point(0x263, 0x257);
            this.CHART_UVI.Name = "CHART_UVI";
            this.CHART_UVI.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = Color.Fuchsia;
            series6.IsXValueIndexed = true;
            series6.Legend = "Legend1";
            series6.Name = "UVI";
            this.CHART_UVI.Series.Add(series6);
            this.CHART_UVI.Size = new Size(0x27b, 300);
            this.CHART_UVI.TabIndex = 0x16;
            this.CHART_UVI.Text = "UVI";
            this.CHART_UVI.Titles.Add(new System.Windows.Forms.DataVisualization.Charting.Title("UVI") { Name = "UVI" });
            this.Grafici.Controls.Add(this.CHART_TEMP);
            this.Grafici.Controls.Add(this.CHART_RH);
            this.Grafici.Controls.Add(this.CHART_UVB);
            this.Grafici.Controls.Add(this.CHART_PRESS);
            this.Grafici.Controls.Add(this.CHART_UVI);
            this.Grafici.Controls.Add(this.CHART_UVA);
            this.Grafici.Location = new Point(0x286, 0x1b);
            this.Grafici.Name = "Grafici";
            this.Grafici.Size = new Size(0x4da, 0x39b);
            this.Grafici.TabIndex = 0x17;
            this.Grafici.TabStop = false;
            this.Grafici.Text = "Grafici";
            this.BT_PREV.Location = new Point(9, 40);
            this.BT_PREV.Name = "BT_PREV";
            this.BT_PREV.Size = new Size(0x4b, 0x17);
            this.BT_PREV.TabIndex = 0x18;
            this.BT_PREV.Text = "PAG. PREC";
            this.BT_PREV.UseVisualStyleBackColor = true;
            this.BT_PREV.Click += new EventHandler(this.BT_PREV_Click);
            this.BT_NEXT.Location = new Point(0x5a, 40);
            this.BT_NEXT.Name = "BT_NEXT";
            this.BT_NEXT.Size = new Size(0x4b, 0x17);
            this.BT_NEXT.TabIndex = 0x19;
            this.BT_NEXT.Text = "PAG. SUCC.";
            this.BT_NEXT.UseVisualStyleBackColor = true;
            this.BT_NEXT.Click += new EventHandler(this.BT_NEXT_Click);
            this.TB_VAL_PP.Increment = 50M;
            this.TB_VAL_PP.Location = new Point(0xab, 14);
            this.TB_VAL_PP.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            this.TB_VAL_PP.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.TB_VAL_PP.Name = "TB_VAL_PP";
            this.TB_VAL_PP.Size = new Size(0x2e, 20);
            this.TB_VAL_PP.TabIndex = 0x1a;
            this.TB_VAL_PP.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.TB_VAL_PP.ValueChanged += new EventHandler(this.TB_VAL_PP_ValueChanged);
            this.LB_PAGE.AutoSize = true;
            this.LB_PAGE.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.LB_PAGE.Location = new Point(0x162, 0x2b);
            this.LB_PAGE.Name = "LB_PAGE";
            this.LB_PAGE.Size = new Size(0x1a, 0x10);
            this.LB_PAGE.TabIndex = 0x1c;
            this.LB_PAGE.Text = "0/0";
            this.LB_RECORD.AutoSize = true;
            this.LB_RECORD.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.LB_RECORD.Location = new Point(0x162, 14);
            this.LB_RECORD.Name = "LB_RECORD";
            this.LB_RECORD.Size = new Size(0x1a, 0x10);
            this.LB_RECORD.TabIndex = 0x1d;
            this.LB_RECORD.Text = "0/0";
            this.groupBox1.Controls.Add(this.BT_STAZIONE);
            this.groupBox1.Controls.Add(this.BT_REMOTO);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.LB_STATUS);
            this.groupBox1.Location = new Point(12, 0x1b);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0xc0, 0x47);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.TB_PAGE.Location = new Point(0xab, 0x2b);
            this.TB_PAGE.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.TB_PAGE.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.TB_PAGE.Name = "TB_PAGE";
            this.TB_PAGE.Size = new Size(0x2e, 20);
            this.TB_PAGE.TabIndex = 0x22;
            this.TB_PAGE.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.TB_PAGE.ValueChanged += new EventHandler(this.TB_PAGE_ValueChanged);
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.label4.Location = new Point(0xe4, 0x2b);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x67, 0x10);
            this.label4.TabIndex = 0x21;
            this.label4.Text = "Pagina corrente";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.label2.Location = new Point(0xe4, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(120, 0x10);
            this.label2.TabIndex = 0x20;
            this.label2.Text = "Record visualizzati";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.label1.Location = new Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x79, 0x10);
            this.label1.TabIndex = 0x1f;
            this.label1.Text = "Record per pagina";
            this.groupBox2.Controls.Add(this.TB_PAGE);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.TB_VAL_PP);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.BT_PREV);
            this.groupBox2.Controls.Add(this.LB_RECORD);
            this.groupBox2.Controls.Add(this.BT_NEXT);
            this.groupBox2.Controls.Add(this.LB_PAGE);
            this.groupBox2.Location = new Point(210, 0x1b);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x1ad, 0x47);
            this.groupBox2.TabIndex = 0x1f;
            this.groupBox2.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            this.ClientSize = new Size(0x770, 0x3cb);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.menuStrip1);
            base.Controls.Add(this.GRID);
            base.Controls.Add(this.Grafici);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "Log";
            this.Text = "Log";
            ((ISupportInitialize) this.GRID).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize) this.CHART_TEMP).EndInit();
            ((ISupportInitialize) this.CHART_RH).EndInit();
            ((ISupportInitialize) this.CHART_PRESS).EndInit();
            ((ISupportInitialize) this.CHART_UVA).EndInit();
            ((ISupportInitialize) this.CHART_UVB).EndInit();
            ((ISupportInitialize) this.CHART_UVI).EndInit();
            this.Grafici.ResumeLayout(false);
            ((ISupportInitialize) this.TB_VAL_PP).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.TB_PAGE).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Jumps straight to the page chosen in the spinner. Its Maximum, set by Calc_max_page,
        /// keeps the value within 1 to max_page.
        /// </summary>
        private void TB_PAGE_ValueChanged(object sender, EventArgs e) {
            if (Module1.records_received > 0) {
                Module1.page = Convert.ToInt32(this.TB_PAGE.Value);
                this.LB_PAGE.Text = Convert.ToString(Module1.page) + '/' + Convert.ToString(Module1.max_page);
                if (Module1.page < Module1.max_page) {
                    this.LB_RECORD.Text = Convert.ToString(Module1.page * Convert.ToInt16(this.TB_VAL_PP.Value)) + '/' + Convert.ToString(Module1.records_received);
                }
                else {
                    this.LB_RECORD.Text = Convert.ToString(Module1.records_received) + '/' + Convert.ToString(Module1.records_received);
                }
                this.Plot_data();
            }
        }

        /// <summary>
        /// Recomputes the page count for the new page size and pulls the current page back if it no
        /// longer exists. For example, with 250 records on page 3 at 100 per page, switching to 150
        /// per page gives 2 pages, so the page becomes 2 and the labels read "2/2" and "250/250".
        /// </summary>
        private void TB_VAL_PP_ValueChanged(object sender, EventArgs e) {
            if (Module1.records_received > 0) {
                this.Calc_max_page();
                Module1.page = (Module1.page <= Module1.max_page) ? Module1.page : Module1.max_page;
                this.LB_PAGE.Text = Convert.ToString(Module1.page) + '/' + Convert.ToString(Module1.max_page);
                if (Module1.page < Module1.max_page) {
                    this.LB_RECORD.Text = Convert.ToString(Module1.page * Convert.ToInt16(this.TB_VAL_PP.Value)) + '/' + Convert.ToString(Module1.records_received);
                }
                else {
                    this.LB_RECORD.Text = Convert.ToString(Module1.records_received) + '/' + Convert.ToString(Module1.records_received);
                }
                this.Plot_data();
            }
        }

        /// <summary>
        /// Writes the rows currently held in the grid, under a fixed seven-field header that
        /// matches the grid's seven columns.
        /// </summary>
        private void cSVDatiVisualizzatiToolStripMenuItem_Click(object sender, EventArgs e) {
            this.saveFileExport1.FileName = "Export.csv";
            this.saveFileExport1.DefaultExt = ".csv";
            // Only writes the file if the user confirmed the dialog with a non-empty file name.
            if ((this.saveFileExport1.ShowDialog() == DialogResult.OK) && (this.saveFileExport1.FileName != "")) {
                string fileName = this.saveFileExport1.FileName;
                this.Cursor = Cursors.WaitCursor;
                // Opening a StreamWriter this way replaces any existing file at that path.
                StreamWriter writer = new StreamWriter(fileName);
                writer.Write("DATA;TEMP;RH%;PRESS mBar;UVA mW/cm2;UVB mW/cm2;UVI\r\n");
                for (int i = 0; i < this.GRID.RowCount; i++) {
                    // Cells are read by column index, not display order. A user who drags columns
                    // in the grid does not change the field order in the file. Each field is
                    // followed by ';', so every data line ends with a trailing separator.
                    for (int j = 0; j < this.GRID.ColumnCount; j++) {
                        writer.Write(this.GRID.Rows[i].Cells[j].Value);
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
