/*
 * Starts the program and serves as its main window. The constructor copies the station's address
 * and six numeric settings from the config's appSettings into static fields. Each menu item then
 * opens a new modeless window, and the two log windows receive that address.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MSC
{
    public class Form1 : Form
    {
        // the station's ip at [0], its port at [1]
        public static string[] wlan_str;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem logToolStripMenuItem;
        private ToolStripMenuItem debugLogToolStripMenuItem;
        private ToolStripMenuItem opzioniToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private IContainer components;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }

        /// <summary>
        /// Every setting must be present and well formed. A missing key gives null and the Parse
        /// calls then throw, so the window never opens. The four doubles are parsed in the
        /// invariant culture, so "0.5" reads the same on any locale, while the two integers use the
        /// current culture.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            NameValueCollection settings = ConfigurationManager.AppSettings;
            wlan_str = new string[] { settings["ip"], settings["port"] };
            Module1.temp_staz_cal = double.Parse(settings["temp_staz_cal"], CultureInfo.InvariantCulture);
            Module1.rh_staz_cal = double.Parse(settings["rh_staz_cal"], CultureInfo.InvariantCulture);
            Module1.temp_rem_cal = double.Parse(settings["temp_rem_cal"], CultureInfo.InvariantCulture);
            Module1.rh_rem_cal = double.Parse(settings["rh_rem_cal"], CultureInfo.InvariantCulture);
            Module1.altitude = int.Parse(settings["altitude"]);
            Module1.press_2_write = int.Parse(settings["press_2_write"]);
        }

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
            menuStrip1 = new MenuStrip();
            logToolStripMenuItem = new ToolStripMenuItem();
            debugLogToolStripMenuItem = new ToolStripMenuItem();
            opzioniToolStripMenuItem = new ToolStripMenuItem();
            infoToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { logToolStripMenuItem, debugLogToolStripMenuItem, opzioniToolStripMenuItem, infoToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(384, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // logToolStripMenuItem
            // 
            logToolStripMenuItem.Name = "logToolStripMenuItem";
            logToolStripMenuItem.Size = new Size(39, 20);
            logToolStripMenuItem.Text = "Log";
            logToolStripMenuItem.Click += new EventHandler(logToolStripMenuItem_Click);
            // 
            // debugLogToolStripMenuItem
            // 
            debugLogToolStripMenuItem.Name = "debugLogToolStripMenuItem";
            debugLogToolStripMenuItem.Size = new Size(74, 20);
            debugLogToolStripMenuItem.Text = "Debug Log";
            debugLogToolStripMenuItem.Click += new EventHandler(debugLogToolStripMenuItem_Click);
            // 
            // opzioniToolStripMenuItem
            // 
            opzioniToolStripMenuItem.Name = "opzioniToolStripMenuItem";
            opzioniToolStripMenuItem.Size = new Size(61, 20);
            opzioniToolStripMenuItem.Text = "Opzioni";
            opzioniToolStripMenuItem.Click += new EventHandler(opzioniToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            infoToolStripMenuItem.Size = new Size(40, 20);
            infoToolStripMenuItem.Text = "Info";
            infoToolStripMenuItem.Click += new EventHandler(infoToolStripMenuItem_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 161);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            Text = "MSC";
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// wlan_str is static, so this reads the address loaded by the most recently built Form1.
        /// Each click opens one more Log window beside any already open.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Log(wlan_str[0], wlan_str[1]).Show();
        }

        private void debugLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DebugLog(wlan_str[0], wlan_str[1]).Show();
        }

        private void opzioniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Options().Show();
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Info().Show();
        }
    }
}
