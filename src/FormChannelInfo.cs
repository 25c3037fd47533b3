using CPS_NoneDisplay.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 信道信息: the channels in an editable grid.
    /// </summary>
    class FormChannelInfo : Form
    {
        /// <summary>
        /// Number of channels: 16.
        /// </summary>
        public static int channelNum = 16;

        internal DataGridView grid = new DataGridView();

        public FormChannelInfo()
        {
            Text = "Channels";
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.CellValueChanged += grid_CellValueChanged;
            Controls.Add(grid);
        }

        public void ShowData(DataChannelInfo[] channels)
        {
            // Mono's grid shows a bare array read-only; a BindingList over it is editable.
            grid.DataSource = new BindingList<DataChannelInfo>(channels);
        }

        /// <summary>
        /// A measuring code or its type was edited: the code goes into the row's entry of the
        /// measuring-code table as 24 hex digits, and the cell shows that entry as it reads back.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string column = grid.Columns[e.ColumnIndex].DataPropertyName;
            if (e.RowIndex < 0 || (column != "Frequency_measuring_code_1" && column != "Test_Code_Type"))
            {
                return;
            }
            DataChannelInfo channel = (DataChannelInfo)grid.Rows[e.RowIndex].DataBoundItem;
            string code = WriFreq.ToHexString(ProcessTestCode.LoadTextCode(channel.Frequency_measuring_code_1, channel.Test_Code_Type));
            FormSystemInfo.systemInfoDat.Frequency_Measuring_Code_Table[e.RowIndex] = code;
            channel.Frequency_measuring_code_1 = ProcessTestCode.ExplainTextCode(channel.Test_Code_Type, code);
            grid.InvalidateRow(e.RowIndex);
        }
    }
}
