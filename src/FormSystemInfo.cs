using CPS_NoneDisplay.Data;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 系统参数与对讲机信息: the settings above, the radio information below.
    /// </summary>
    class FormSystemInfo : Form
    {
        /// <summary>
        /// Highest function number a programmable key takes.
        /// </summary>
        public static int PFKeyNum = 8;

        /// <summary>
        /// The shown data's settings; OptPwd is the password sent to the radio.
        /// </summary>
        public static DataSystemInfo systemInfoDat = new DataSystemInfo();

        private PropertyGrid systemGrid = new PropertyGrid();
        private PropertyGrid radioGrid = new PropertyGrid();

        public FormSystemInfo()
        {
            Text = "System settings and radio information";
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.SplitterDistance = 400;
            systemGrid.Dock = DockStyle.Fill;
            radioGrid.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(systemGrid);
            split.Panel2.Controls.Add(radioGrid);
            Controls.Add(split);
        }

        public void ShowData(DataApplication data)
        {
            systemGrid.SelectedObject = data.dataSysInfor;
            radioGrid.SelectedObject = data.dataRadioInfo;
        }
    }
}
