/*
 * Loads the language setting before the main window is built, so channel defaults already follow
 * it.
 */
using CPS_NoneDisplay.Tools;
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            LanguageTools.LoadSetting();
            Application.EnableVisualStyles();
            Application.Run(new FormMain());
        }
    }
}
