using CPS_NoneDisplay.Data;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 系统参数与对讲机信息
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
    }
}
