/*
 * Declares a delegate taking one int, and an internal two-member run-mode enum for the namespace.
 */
using CPS_NoneDisplay;
using CPS_NoneDisplay.Data;
using CPS_NoneDisplay.Properties;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    public delegate void ChangeTextHandler(int str);       //修改“亚音定制类别”列表默认值响应函数指针

    internal enum RUNMODE
    {
        CHILDFRM,
        PROGRAM,
    }
}
