using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 信道信息
    /// </summary>
    class FormChannelInfo : Form
    {
        /// <summary>
        /// Number of channels: 16.
        /// </summary>
        public static int channelNum = 16;
    }
}
