using CPS_NoneDisplay.Tools;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    /// <summary>
    /// 主窗口
    /// </summary>
    class FormMain : Form
    {
        public FormMain()
        {
            Text = "CPS";
        }

        /// <summary>
        /// "English" or "Chinese", from the Language setting.
        /// </summary>
        public static string GetLang()
        {
            return LanguageTools.Language;
        }
    }
}
