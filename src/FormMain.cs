/*
 * Keeps one DataApplication as the shown data and moves it between XML codeplug files, the radio
 * and two child forms. Every change of data must be followed by ShowData, which repoints the
 * static FormSystemInfo.systemInfoDat (where channel-grid edits and the radio password go) and
 * rebinds both forms. RunSession opens the port named in the port box, runs one WriFreq session
 * and then closes the port; only a successful read changes data.
 */
using CPS_NoneDisplay.Data;
using CPS_NoneDisplay.Tools;
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 主窗口: the menus, the port box, and the channel and settings forms of the shown data.
    /// </summary>
    class FormMain : Form
    {
        private const string CODEPLUG_FILTER = "Codeplug (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// The data shown and edited; a read from the radio replaces it.
        /// </summary>
        internal DataApplication data = new DataApplication();
        /// <summary>
        /// Both child forms live as long as the window; ShowData rebinds them to whatever data
        /// holds instead of recreating them.
        /// </summary>
        internal FormChannelInfo formChannelInfo = new FormChannelInfo();
        internal FormSystemInfo formSystemInfo = new FormSystemInfo();
        internal ToolStripComboBox portBox = new ToolStripComboBox();

        public FormMain()
        {
            Text = "CPS";
            Width = 1280;
            Height = 760;
            // Must be set before the child forms take this window as MdiParent below.
            IsMdiContainer = true;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem menuFile = new ToolStripMenuItem("File");
            menuFile.DropDownItems.Add("Open...", null, menuOpen_Click);
            menuFile.DropDownItems.Add("Save...", null, menuSave_Click);
            ToolStripMenuItem menuRadio = new ToolStripMenuItem("Radio");
            menuRadio.DropDownItems.Add("Read", null, delegate { menuRadio_Click(WRIFREQ_DIR.DIR_READ, false); });
            menuRadio.DropDownItems.Add("Write", null, delegate { menuRadio_Click(WRIFREQ_DIR.DIR_WRITE, false); });
            menuRadio.DropDownItems.Add("Read information", null, delegate { menuRadio_Click(WRIFREQ_DIR.DIR_READ, true); });
            menuRadio.DropDownItems.Add("Write information", null, delegate { menuRadio_Click(WRIFREQ_DIR.DIR_WRITE, true); });
            // The port box is editable, so a port that GetPortNames does not list can be typed.
            portBox.DropDownStyle = ComboBoxStyle.DropDown;
            portBox.Items.AddRange(SerialPort.GetPortNames());
            portBox.AutoSize = false;
            portBox.Width = 240;
            menu.Items.AddRange(new ToolStripItem[] { menuFile, menuRadio, new ToolStripLabel("Port:"), portBox });
            MainMenuStrip = menu;
            Controls.Add(menu);

            formChannelInfo.MdiParent = this;
            formSystemInfo.MdiParent = this;
            // The children are shown and tiled only when the window loads, so a window that is
            // built but never shown opens no child windows.
            Load += delegate
            {
                formChannelInfo.Show();
                formSystemInfo.Show();
                LayoutMdi(MdiLayout.TileVertical);
            };
            // Binds the fresh data at once; since systemInfoDat is static, the window that most
            // recently ran ShowData owns it.
            ShowData();
        }

        /// <summary>
        /// "English" or "Chinese", from the Language setting.
        /// </summary>
        public static string GetLang()
        {
            return LanguageTools.Language;
        }

        internal void ShowData()
        {
            // Set first so the channel grid's measuring-code edits and the radio session use this
            // data's settings object.
            FormSystemInfo.systemInfoDat = data.dataSysInfor;
            formChannelInfo.ShowData(data.dataChannelInfor);
            formSystemInfo.ShowData(data);
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CODEPLUG_FILTER;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenFile(dialog.FileName);
            }
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = CODEPLUG_FILTER;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                SaveFile(dialog.FileName);
            }
        }

        internal void OpenFile(string path)
        {
            // read fills the existing object; on failure the message is shown and ShowData still
            // runs, rebinding the unchanged data.
            if (!new FileTools().read(path, data))
            {
                MessageBox.Show(this, path + " is not a codeplug file.");
            }
            ShowData();
        }

        internal void SaveFile(string path)
        {
            // File.Create makes or empties the file before save writes into it.
            using (FileStream stream = File.Create(path))
            {
                if (!new FileTools().save(stream, data))
                {
                    MessageBox.Show(this, "The codeplug could not be saved to " + path + ".");
                }
            }
        }

        private void menuRadio_Click(WRIFREQ_DIR dir, bool info)
        {
            // Null means the port did not open and RunSession already said so; otherwise the enum
            // name, such as SUCCESS or ILLEAGE_PWD, is shown.
            RESULT_STATE? result = RunSession(dir, info);
            if (result != null)
            {
                MessageBox.Show(this, result.ToString());
            }
        }

        /// <summary>
        /// One session with the radio on the port box's port: DoIt for the codeplug, DoIt1 for the
        /// radio information. Null when the port does not open.
        /// </summary>
        internal RESULT_STATE? RunSession(WRIFREQ_DIR dir, bool info)
        {
            MySerialPort port = new MySerialPort();
            try
            {
                port.PortName = portBox.Text;
                port.DtrEnable = true;
                port.RtsEnable = true;
                port.Open();
            }
            catch (Exception ex)
            {
                // Any exception from setting the name or from opening ends here with null, before
                // any session starts.
                MessageBox.Show(this, "The port " + portBox.Text + " does not open: " + ex.Message);
                return null;
            }

            RESULT_STATE result;
            WriFreq wriFreq;
            try
            {
                // Built inside the try so the finally closes the port even if the constructor or
                // session throws; the exception then reaches the caller.
                wriFreq = new WriFreq(port, data, dir);
                wriFreq.comstate += port_Changed;
                result = info ? wriFreq.DoIt1() : wriFreq.DoIt();
            }
            finally
            {
                port.Close();
            }

            // Only a successful read changes data; a write or a failed read leaves it, though
            // ShowData still rebinds.
            if (result == RESULT_STATE.SUCCESS && dir == WRIFREQ_DIR.DIR_READ)
            {
                DataRadioInfo read = wriFreq.bufForData.dataRadioInfo;
                if (info)
                {
                    // An information read copies just these four fields, so channels and settings
                    // edited in the window survive; FrequencyBand is not among them.
                    data.dataRadioInfo.SerialNumber = read.SerialNumber;
                    data.dataRadioInfo.Embeddedinformation = read.Embeddedinformation;
                    data.dataRadioInfo.Model = read.Model;
                    data.dataRadioInfo.SoftwareVersion = read.SoftwareVersion;
                }
                else
                {
                    // A codeplug read replaces the whole object, so references to the old one go
                    // stale; ShowData below repoints the forms and systemInfoDat.
                    data = wriFreq.bufForData;
                }
            }
            ShowData();
            return result;
        }

        /// <summary>
        /// Raised from WriFreq's timer thread when it moves on to another port.
        /// </summary>
        private void port_Changed(string portname)
        {
            // comstate fires off the UI thread, so the box is updated through BeginInvoke, which
            // queues the change without waiting for it.
            BeginInvoke((MethodInvoker)delegate { portBox.Text = portname; });
        }
    }
}
