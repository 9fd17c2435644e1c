/*
 * Shows settings held in static fields of Module1 without letting them be edited. The constructor
 * builds the controls and then copies four calibration offsets, rounded to four decimals, plus the
 * altitude and the pressure mode into disabled controls. The only action is the button, which
 * closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MSC
{
	public class Options : Form
	{
		private TextBox TB_STA_TEMP;

		private TextBox TB_STA_RH;

		private TextBox TB_REM_RH;

		private TextBox TB_REM_TEMP;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Button BT_SAVE;

		private Label label5;

		private TextBox TB_ALT;

		private RadioButton BT_ABSOL;

		private RadioButton BT_NORM;

		private GroupBox groupBox1;

		private Label label6;

		private Container components;

		public Options()
		{
			bool completed = false;
			try
			{
				this.InitializeComponent();
				double temp_staz = Module1.temp_staz_cal;
				// The scale is 10000. Adding ±0.5 before the int cast rounds half away from zero:
				// 1.23456 gives 12346.1, truncated to 12346 and shown as 1.2346; -1.23456 gives
				// -12346.1, truncated to -12346 and shown as -1.2346.
				double scale = Math.Pow(10.0, 4.0);
				if (temp_staz >= 0.0)
				{
					this.TB_STA_TEMP.Text = Convert.ToString((double)((int)(scale * temp_staz + 0.5)) / scale);
				}
				else
				{
					this.TB_STA_TEMP.Text = Convert.ToString((double)((int)(scale * temp_staz - 0.5)) / scale);
				}
				double rh_staz = Module1.rh_staz_cal;
				if (rh_staz >= 0.0)
				{
					this.TB_STA_RH.Text = Convert.ToString((double)((int)(scale * rh_staz + 0.5)) / scale);
				}
				else
				{
					this.TB_STA_RH.Text = Convert.ToString((double)((int)(scale * rh_staz - 0.5)) / scale);
				}
				double temp_rem = Module1.temp_rem_cal;
				if (temp_rem >= 0.0)
				{
					this.TB_REM_TEMP.Text = Convert.ToString((double)((int)(scale * temp_rem + 0.5)) / scale);
				}
				else
				{
					this.TB_REM_TEMP.Text = Convert.ToString((double)((int)(scale * temp_rem - 0.5)) / scale);
				}
				double rh_rem = Module1.rh_rem_cal;
				if (rh_rem >= 0.0)
				{
					this.TB_REM_RH.Text = Convert.ToString((double)((int)(scale * rh_rem + 0.5)) / scale);
				}
				else
				{
					this.TB_REM_RH.Text = Convert.ToString((double)((int)(scale * rh_rem - 0.5)) / scale);
				}
				this.TB_ALT.Text = Convert.ToString(Module1.altitude);
				// Only a value of 1 selects sea-level normalised; any other value selects
				// absolute.
				if (Module1.press_2_write == 1)
				{
					this.BT_NORM.Checked = true;
				}
				else
				{
					this.BT_ABSOL.Checked = true;
				}
				completed = true;
			}
			finally
			{
				// Reached only when setup threw, so the half-built form is disposed before the
				// exception propagates.
				if (!completed)
				{
					base.Dispose(true);
				}
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Options));
			this.TB_STA_TEMP = new TextBox();
			this.TB_STA_RH = new TextBox();
			this.TB_REM_RH = new TextBox();
			this.TB_REM_TEMP = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.BT_SAVE = new Button();
			this.label5 = new Label();
			this.TB_ALT = new TextBox();
			this.BT_ABSOL = new RadioButton();
			this.BT_NORM = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.label6 = new Label();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.TB_STA_TEMP.Enabled = false;
			this.TB_STA_TEMP.Location = new Point(156, 33);
			this.TB_STA_TEMP.Name = "TB_STA_TEMP";
			this.TB_STA_TEMP.Size = new Size(100, 20);
			this.TB_STA_TEMP.TabIndex = 0;
			this.TB_STA_RH.Enabled = false;
			this.TB_STA_RH.Location = new Point(156, 59);
			this.TB_STA_RH.Name = "TB_STA_RH";
			this.TB_STA_RH.Size = new Size(100, 20);
			this.TB_STA_RH.TabIndex = 2;
			this.TB_REM_RH.Enabled = false;
			this.TB_REM_RH.Location = new Point(262, 59);
			this.TB_REM_RH.Name = "TB_REM_RH";
			this.TB_REM_RH.Size = new Size(100, 20);
			this.TB_REM_RH.TabIndex = 4;
			this.TB_REM_TEMP.Enabled = false;
			this.TB_REM_TEMP.Location = new Point(262, 33);
			this.TB_REM_TEMP.Name = "TB_REM_TEMP";
			this.TB_REM_TEMP.Size = new Size(100, 20);
			this.TB_REM_TEMP.TabIndex = 3;
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(8, 34);
			this.label1.Name = "label1";
			this.label1.Size = new Size(142, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "TEMPERATURA °C";
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(59, 60);
			this.label2.Name = "label2";
			this.label2.Size = new Size(91, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "UMIDITA' %";
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label3.Location = new Point(162, 14);
			this.label3.Name = "label3";
			this.label3.Size = new Size(83, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "STAZIONE";
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label4.Location = new Point(277, 14);
			this.label4.Name = "label4";
			this.label4.Size = new Size(73, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "REMOTO";
			this.BT_SAVE.Location = new Point(287, 149);
			this.BT_SAVE.Name = "BT_SAVE";
			this.BT_SAVE.Size = new Size(75, 23);
			this.BT_SAVE.TabIndex = 9;
			this.BT_SAVE.Text = "Chiudi";
			this.BT_SAVE.UseVisualStyleBackColor = true;
			this.BT_SAVE.Click += new EventHandler(this.BT_SAVE_Click);
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label5.Location = new Point(33, 86);
			this.label5.Name = "label5";
			this.label5.Size = new Size(117, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "ALTITUDINE m.";
			this.TB_ALT.Enabled = false;
			this.TB_ALT.Location = new Point(156, 85);
			this.TB_ALT.Name = "TB_ALT";
			this.TB_ALT.Size = new Size(100, 20);
			this.TB_ALT.TabIndex = 11;
			this.BT_ABSOL.AutoSize = true;
			this.BT_ABSOL.Location = new Point(9, 12);
			this.BT_ABSOL.Name = "BT_ABSOL";
			this.BT_ABSOL.Size = new Size(65, 17);
			this.BT_ABSOL.TabIndex = 12;
			this.BT_ABSOL.TabStop = true;
			this.BT_ABSOL.Text = "Assoluta";
			this.BT_ABSOL.UseVisualStyleBackColor = true;
			this.BT_NORM.AutoSize = true;
			this.BT_NORM.Location = new Point(9, 35);
			this.BT_NORM.Name = "BT_NORM";
			this.BT_NORM.Size = new Size(103, 17);
			this.BT_NORM.TabIndex = 13;
			this.BT_NORM.TabStop = true;
			this.BT_NORM.Text = "Normalizzata slm";
			this.BT_NORM.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.BT_NORM);
			this.groupBox1.Controls.Add(this.BT_ABSOL);
			this.groupBox1.Enabled = false;
			this.groupBox1.Location = new Point(156, 108);
			this.groupBox1.Margin = new Padding(0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(0);
			this.groupBox1.Size = new Size(115, 62);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label6.Location = new Point(55, 131);
			this.label6.Name = "label6";
			this.label6.Size = new Size(95, 16);
			this.label6.TabIndex = 15;
			this.label6.Text = "PRESSIONE";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(376, 179);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.TB_ALT);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.BT_SAVE);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.TB_REM_RH);
			base.Controls.Add(this.TB_REM_TEMP);
			base.Controls.Add(this.TB_STA_RH);
			base.Controls.Add(this.TB_STA_TEMP);
			base.Controls.Add(this.groupBox1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "Options";
			this.Text = "Opzioni";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void BT_SAVE_Click(object sender, EventArgs e)
		{
			// Nothing is written back to Module1.
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				// Kept in finally so the base form is disposed even if disposing the container
				// throws.
				base.Dispose(disposing);
			}
		}
	}
}
