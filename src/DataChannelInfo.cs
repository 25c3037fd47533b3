/*
 * Holds one channel's settings as string and integer properties, filled in elsewhere. Each
 * constructor call advances three static counters shared by every instance and turns the counter
 * into the channel's ID, so IDs follow creation order. The constructor also picks the display
 * label for the two CTS/DCS fields from the language FormMain.GetLang() reports. Test_Code_Type is
 * the only setter that validates its input; every other property stores what it is given.
 */
using System;

namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// 信道数据
    /// </summary>
    public class DataChannelInfo
    {
        /// <summary>
        /// Shared by all instances and only ever incremented in this class, so it counts every
        /// DataChannelInfo created so far; e.g. the third instance created gets ChannelID "3".
        /// </summary>
        public static int counts;
        /// <summary>
        /// Incremented once per construction alongside counts; nothing in this class reads it.
        /// </summary>
        public static int r;
        public static int w;
        public DataChannelInfo()
        {
            // counts is raised before it is turned into the ID, so the first instance gets "1",
            // not "0".
            counts++;
            r++;
            w++;
            ChannelID = counts.ToString();
            // Only the exact string "Chinese" selects the Chinese label; any other return value,
            // including a different casing, falls back to "Off". This runs after the field
            // initializers, so it decides the starting value of both fields.
            if (FormMain.GetLang() == "Chinese")
            {
                rxCtsDcs = "关";
                txCtsDcs = "关";
            }
            else
            {
                rxCtsDcs = "Off";
                txCtsDcs = "Off";
            }
        }
        private String channelID = "";
        /// <summary>
        /// 信道ID
        /// </summary>
        public String ChannelID
        {
            get { return channelID; }
            set { channelID = value; }
        }

        private String rxFreq = "";
        /// <summary>
        /// 接收频率
        /// </summary>
        public String RxFreq
        {
            get { return rxFreq; }
            set { rxFreq = value; }
        }

        private String txFreq = "";
        /// <summary>
        /// 发送频率
        /// </summary>
        public String TxFreq
        {
            get { return txFreq; }
            set { txFreq = value; }
        }

        /// <summary>
        /// The "Off" initializer is always overwritten by the constructor, which assigns this field
        /// on both language branches.
        /// </summary>
        private String rxCtsDcs = "Off";
        public String RxCtsDcs
        {
            get { return rxCtsDcs; }
            set { rxCtsDcs = value; }
        }

        private String txCtsDcs = "Off";
        public String TxCtsDcs
        {
            get { return txCtsDcs; }
            set { txCtsDcs = value; }
        }

        private int powerMode = 0;
        /// <summary>
        /// 功率等级
        /// </summary>
        public int PowerMode
        {
            get { return powerMode; }
            set { powerMode = value; }
        }

        /// <summary>
        /// Unlike the other integer settings, which start at 0, a new channel starts with this
        /// value at 1.
        /// </summary>
        private int bandWide = 1;
        public int BandWide
        {
            get { return bandWide; }
            set { bandWide = value; }
        }

        private int scanAdd = 0;
        public int ScanAdd
        {
            get { return scanAdd; }
            set { scanAdd = value; }
        }

        private int autoScan = 0;
        public int AutoScan
        {
            get { return autoScan; }
            set { autoScan = value; }
        }

        private int optSignal = 0;
        public int OptSignal
        {
            get { return optSignal; }
            set { optSignal = value; }
        }

        private int pttID = 0;
        public int PttID
        {
            get { return pttID; }
            set { pttID = value; }
        }

        private int cepstrum = 0;
        public int Cepstrum
        {
            get { return cepstrum; }
            set { cepstrum = value; }
        }

        private int escapeNet = 0;
        public int EscapeNet
        {
            get { return escapeNet; }
            set { escapeNet = value; }
        }

        private int busyLock = 0;
        public int BusyLock
        {
            get { return busyLock; }
            set { busyLock = value; }
        }
        private int squeryMode = 0;
        public int SqueryMode
        {
            get { return squeryMode; }
            set { squeryMode = value; }
        }
        private int compand = 0;
        public int Compand
        {
            get { return compand; }
            set { compand = value; }
        }
        private int scram = 0;
        public int Scram
        {
            get { return scram; }
            set { scram = value; }
        }
        private int autoCall = 0;
        public int AutoCall
        {
            get { return autoCall; }
            set { autoCall = value; }
        }
        private int jmpFreq = 0;
        public int JmpFreq
        {
            get { return jmpFreq; }
            set { jmpFreq = value; }
        }

        /// <summary>
        /// The public name Test_Code maps to this detected_code field; the same pairing holds for
        /// Test_Code_Type below.
        /// </summary>
        private int detected_code = 0;
        public int Test_Code
        {
            get { return detected_code; }
            set { detected_code = value; }
        }

        private int detected_Code_Type = 0;
        public int Test_Code_Type
        {
            get { return detected_Code_Type; }
            set
            {
                // Out-of-range input is ignored rather than clamped or rejected. Setting 5 leaves
                // the previous value in place (0 on a new instance), and no exception tells the
                // caller.
                if ((value >= 0) && (value <= 3))
                    detected_Code_Type = value;
            }
        }

        /// <summary>
        /// Both measuring-code strings start empty and are stored as given, with no format check.
        /// </summary>
        private String frequency_measuring_code_1 = "";

        public String Frequency_measuring_code_1
        {
            get { return frequency_measuring_code_1; }
            set { frequency_measuring_code_1 = value; }
        }

        private String frequency_measuring_code_2 = "";
        public String Frequency_measuring_code_2
        {
            get { return frequency_measuring_code_2; }
            set { frequency_measuring_code_2 = value; }
        }
    }
}
