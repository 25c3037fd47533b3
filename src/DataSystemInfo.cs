/*
 * Holds radio-wide system settings in DataSystemInfo and DTMF settings in DataDTMF. Most
 * DataSystemInfo setters check only an upper limit. Some clamp an oversized value to that limit,
 * others replace it with 0 or another fixed value, and none checks for negatives. PowerCh, PriorCh
 * and the eight PF key setters compare against FormChannelInfo.channelNum or
 * FormSystemInfo.PFKeyNum at the moment of assignment, so a stored value is not rechecked if those
 * limits change later. DataDTMF stores every value as given.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// 系统数据
    /// </summary>
    public class DataSystemInfo
    {
        /// <summary>
        /// Backing fields; their initializers are the defaults of a new instance and do not pass
        /// through the setter checks below.
        /// </summary>
        private int toT = 0;
        private int tOTAlarm = 0;
        private int toTResume = 0;
        private int tOTKeyAgain = 0;
        /// <summary>
        /// Starts at 5, inside the 0 to 9 range the Sql setter caps to.
        /// </summary>
        private int sql = 5;
        private int jmp = 0;
        private int voxLv = 0;
        private int voxDelay = 0;
        private int save = 2;
        private int beep = 1;
        private int voice = 1;
        private int lowBattAlarm = 1;

        /// <summary>
        /// 发射预加重
        /// </summary>
        private int emphasis = 1;
        public int Emphasis
        {
            get { return emphasis; }
            set
            {
                // Any value above 1 becomes 1, e.g. 3 -> 1; negative values are stored unchanged.
                if (value > 1)
                {
                    value = 1;
                }
                emphasis = value;
            }
        }

        /// <summary>
        /// Starts at 4, which is already the cap the Tail setter applies.
        /// </summary>
        private int tail = 4;

        private int pd = 0;
        private int backLight = 2;
        private int pF1Short = 1;
        private int pF1Long = 0;
        private int pF2Short = 2;
        private int pF2Long = 0;
        private int pF3Short = 0;
        private int pF3Long = 0;
        private int pF4Short = 0;
        private int pF4Long = 0;

        /// <summary>
        /// 扫描列表
        /// </summary>
        private int listForScan = 0;
        /// <summary>
        /// 扫描优先类型
        /// </summary>
        private int chScanPriorType = 0;
        /// <summary>
        /// 优先信道
        /// </summary>
        private int priorCh = 0;
        /// <summary>
        /// Read and written through FlyBcakA and FlyBcakB, which cap at 90.
        /// </summary>
        private int flyBcakA = 0;
        private int flyBcakB = 0;
        /// <summary>
        /// Both scan delays start at 2 and are capped at 300 by their setters.
        /// </summary>
        private int rxScanReginDelayTime = 2;
        private int txScanReginDelayTime = 2;
        private int scanReturnType = 0;
        private int scanmode = 0;
        /// <summary>
        /// 插播信道
        /// </summary>
        private String insertInfo = "";
        /// <summary>
        /// 编程密码
        /// </summary>
        private String programPwd = "";
        private String optPwd = "";
        /// <summary>
        /// Free-form text; Last_set_time stores whatever string it receives, with no date or format
        /// check.
        /// </summary>
        private String last_set_time = "";
        /// <summary>
        /// 功率切换
        /// </summary>
        private int powerCh = 0;

        private int bootVolume = 4;
        private int dualwatchCh = 5;
        private int testjump = 0;
        /// <summary>
        /// Starts at 2, the largest value the Testmode setter keeps.
        /// </summary>
        private int testmode = 2;
        private int jmpType = 0;
        private int denoise = 0;
        private int callVoice = 0;
        private int alarm = 0;
        private int denoiseMode = 0;
        private int dualGuardChannel = 0;

        /// <summary>
        /// Array field initializers run before the constructor body even though the array is
        /// declared below, so the array exists here; the loop fills its 16 slots with empty strings
        /// so none starts as null.
        /// </summary>
        public DataSystemInfo()
        {
            for (int i = 0; i < frequency_Measuring_Code_Table.Length; i++)
            {
                frequency_Measuring_Code_Table[i] = "";
            }
        }
        private int bluetooth = 0;
        private int doubleShot = 0;
        private String[] frequency_Measuring_Code_Table = new String[16];
        /// <summary>
        /// The getter returns the internal array itself, so a caller can change slots directly. The
        /// setter replaces the array with whatever is passed, of any length.
        /// </summary>
        public String[] Frequency_Measuring_Code_Table
        {
            get { return frequency_Measuring_Code_Table; }
            set { frequency_Measuring_Code_Table = value; }
        }
        /// <summary>
        /// The eight scrambler frequencies start at 2700 and rise in steps of 100 to 3400, all
        /// inside the range their setters accept.
        /// </summary>
        private int scramFreq1 = 2700;
        private int scramFreq2 = 2800;
        private int scramFreq3 = 2900;
        private int scramFreq4 = 3000;
        private int scramFreq5 = 3100;
        private int scramFreq6 = 3200;
        private int scramFreq7 = 3300;
        private int scramFreq8 = 3400;
        private int launchEndTone = 1;
        public int ScramFreq1
        {
            get { return scramFreq1; }
            set
            {
                // Values from 2001 to 4000 are kept; anything else becomes 2000, e.g. 1500 -> 2000
                // and 4500 -> 2000, while 4000 stays 4000.
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq1 = value;
            }
        }
        public int ScramFreq2
        {
            get { return scramFreq2; }
            set
            {
                // ScramFreq2 through ScramFreq8 repeat the ScramFreq1 rule, so changing the
                // accepted range means editing all eight setters.
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq2 = value;
            }
        }
        public int ScramFreq3
        {
            get { return scramFreq3; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq3 = value;
            }
        }
        public int ScramFreq4
        {
            get { return scramFreq4; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq4 = value;
            }
        }
        public int ScramFreq5
        {
            get { return scramFreq5; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq5 = value;
            }
        }
        public int ScramFreq6
        {
            get { return scramFreq6; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq6 = value;
            }
        }
        public int ScramFreq7
        {
            get { return scramFreq7; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq7 = value;
            }
        }
        public int ScramFreq8
        {
            get { return scramFreq8; }
            set
            {
                if (value <= 2000 || value > 4000)
                {
                    value = 2000;
                }
                scramFreq8 = value;
            }
        }
        public int PowerCh
        {
            get { return powerCh; }
            set
            {
                // A channel number above FormChannelInfo.channelNum resets to 0, while a value
                // equal to it is kept; PriorCh handles the same overflow by clamping instead.
                if (value > FormChannelInfo.channelNum)
                {
                    value = 0;
                }
                powerCh = value;
            }
        }

        public int FHType
        {
            // FHType is backed by the jmpType field; anything above 1 is stored as 1.
            get { return jmpType; }
            set
            {
                if (value > 1)
                {
                    value = 1;
                }
                jmpType = value;
            }
        }

        public int Testjump
        {
            get { return testjump; }
            set
            {
                // Anything above 1 is stored as 1.
                if (value > 1)
                {
                    value = 1;
                }
                testjump = value;
            }
        }
        /// <summary>
        /// No range check here, unlike DenoiseMode, which resets values above 1.
        /// </summary>
        public int Denoise
        {
            get { return denoise; }
            set { denoise = value; }
        }

        public int Testmode
        {
            get { return testmode; }
            set
            {
                // Capped at 2, the same value it starts with.
                if (value > 2)
                {
                    value = 2;
                }
                testmode = value;
            }
        }

        public String Last_set_time
        {
            get { return last_set_time; }
            set { last_set_time = value; }
        }
        /// <summary>
        /// 发射超时TOT
        /// </summary>
        public int ToT
        {
            get { return toT; }
            set
            {
                // Values above 10 are stored as 10, e.g. 15 -> 10. ToT, TOTAlarm, ToTResume and
                // TOTKeyAgain share this cap, but none is checked against the others.
                if (value > 10)
                {
                    value = 10;
                }
                toT = value;
            }
        }
        /// <summary>
        /// TOT预警
        /// </summary>
        public int TOTAlarm
        {
            get { return tOTAlarm; }
            set
            {
                if (value > 10)
                {
                    value = 10;
                }
                tOTAlarm = value;
            }
        }
        /// <summary>
        /// TOT回复
        /// </summary>
        public int ToTResume
        {
            get { return toTResume; }
            set
            {
                if (value > 10)
                {
                    value = 10;
                }
                toTResume = value;
            }
        }
        /// <summary>
        /// TOT催按提示
        /// </summary>
        public int TOTKeyAgain
        {
            get { return tOTKeyAgain; }
            set
            {
                if (value > 10)
                {
                    value = 10;
                }
                tOTKeyAgain = value;
            }
        }
        /// <summary>
        /// 噪声静噪电平
        /// </summary>
        public int Sql
        {
            get { return sql; }
            set
            {
                // Anything above 9 is stored as 9.
                if (value > 9)
                {
                    value = 9;
                }
                sql = value;
            }
        }
        /// <summary>
        /// Stored without any check.
        /// </summary>
        public int Pd
        {
            get { return pd; }
            set { pd = value; }
        }
        /// <summary>
        /// JmpMode is backed by the jmp field and capped at 9.
        /// </summary>
        public int JmpMode
        {
            get { return jmp; }
            set
            {
                if (value > 9)
                {
                    value = 9;
                }
                jmp = value;
            }
        }
        /// <summary>
        /// 声控增益
        /// </summary>
        public int VoxLv
        {
            get { return voxLv; }
            set
            {
                // VoxLv and VoxDelay share the cap of 9; e.g. 12 -> 9.
                if (value > 9)
                {
                    value = 9;
                }
                voxLv = value;
            }
        }
        /// <summary>
        /// 声控延时
        /// </summary>
        public int VoxDelay
        {
            get { return voxDelay; }
            set
            {
                if (value > 9)
                {
                    value = 9;
                }
                voxDelay = value;
            }
        }
        /// <summary>
        /// 自动节电
        /// </summary>
        public int Save
        {
            get { return save; }
            set
            {
                // Values above 12 reset to 0 instead of clamping, so 13 gives 0 even though the
                // default is 2.
                if (value > 12)
                {
                    value = 0;
                }
                save = value;
            }
        }

        public int Beep
        {
            get { return beep; }
            set
            {
                // Beep and LowBattAlarm are 0/1 settings, and any larger value is clamped to 1.
                if (value > 1)
                {
                    value = 1;
                }
                beep = value;
            }
        }

        public int Voice
        {
            get { return voice; }
            set
            {
                // Anything above 2 is stored as 2.
                if (value > 2)
                {
                    value = 2;
                }
                voice = value;
            }
        }

        public int LowBattAlarm
        {
            get { return lowBattAlarm; }
            set
            {
                if (value > 1)
                {
                    value = 1;
                }
                lowBattAlarm = value;
            }
        }

        /// <summary>
        /// 尾音消除
        /// </summary>
        public int Tail
        {
            get { return tail; }
            set
            {
                // Anything above 4 is stored as 4.
                if (value > 4)
                {
                    value = 4;
                }
                tail = value;
            }
        }


        /// <summary>
        /// PF1短按
        /// </summary>
        public int PF1Short
        {
            get { return pF1Short; }
            set
            {
                // A function index above FormSystemInfo.PFKeyNum resets to 0, while PFKeyNum
                // itself is accepted. All eight PF short and long setters apply this same rule,
                // read at the time of assignment.
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF1Short = value;
            }
        }
        /// <summary>
        /// PF1长按
        /// </summary>
        public int PF1Long
        {
            get { return pF1Long; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF1Long = value;
            }
        }
        /// <summary>
        /// PF2短按
        /// </summary>
        public int PF2Short
        {
            get { return pF2Short; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF2Short = value;
            }
        }
        public int PF2Long
        {
            get { return pF2Long; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF2Long = value;
            }
        }
        public int PF3Short
        {
            get { return pF3Short; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF3Short = value;
            }
        }
        public int PF3Long
        {
            get { return pF3Long; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF3Long = value;
            }
        }
        public int PF4Short
        {
            get { return pF4Short; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF4Short = value;
            }
        }
        public int PF4Long
        {
            get { return pF4Long; }
            set
            {
                if (value > FormSystemInfo.PFKeyNum)
                {
                    value = 0;
                }
                pF4Long = value;
            }
        }

        /// <summary>
        /// 扫描列表
        /// </summary>
        public int ListForScan
        {
            // Stored as given; no range check.
            get { return listForScan; }
            set { listForScan = value; }
        }

        /// <summary>
        /// 扫描优先类型
        /// </summary>
        public int ChScanPriorType
        {
            get { return chScanPriorType; }
            set
            {
                // Anything above 2 is stored as 2.
                if (value > 2)
                {
                    value = 2;
                }
                chScanPriorType = value;
            }
        }
        /// <summary>
        /// 优先信道
        /// </summary>
        public int PriorCh
        {
            get { return priorCh; }
            set
            {
                // Unlike PowerCh, an oversized channel is clamped to the limit rather than reset;
                // e.g. with channelNum 16, setting 20 stores 16.
                if (value > FormChannelInfo.channelNum)
                {
                    value = FormChannelInfo.channelNum;
                }
                priorCh = value;
            }
        }
        public int FlyBcakA
        {
            get { return flyBcakA; }
            set
            {
                // FlyBcakA and FlyBcakB both clamp values above 90 to 90.
                if (value > 90)
                {
                    value = 90;
                }
                flyBcakA = value;
            }
        }
        public int FlyBcakB
        {
            get { return flyBcakB; }
            set
            {
                if (value > 90)
                {
                    value = 90;
                }
                flyBcakB = value;
            }
        }
        public int RxScanReginDelayTime
        {
            get { return rxScanReginDelayTime; }
            set
            {
                // The receive and transmit scan delays both clamp values above 300 to 300.
                if (value > 300)
                {
                    value = 300;
                }
                rxScanReginDelayTime = value;
            }
        }
        public int TxScanReginDelayTime
        {
            get { return txScanReginDelayTime; }
            set
            {
                if (value > 300)
                {
                    value = 300;
                }
                txScanReginDelayTime = value;
            }
        }
        /// <summary>
        /// ScanReturnType1 is backed by the scanReturnType field; anything above 3 is stored as 3.
        /// </summary>
        public int ScanReturnType1
        {
            get { return scanReturnType; }
            set
            {
                if (value > 3)
                {
                    value = 3;
                }
                scanReturnType = value;
            }
        }
        /// <summary>
        /// 插播信道
        /// </summary>
        public String InsertInfo
        {
            get { return insertInfo; }
            set { insertInfo = value; }
        }
        /// <summary>
        /// 编程密码
        /// </summary>
        public String ProgramPwd
        {
            // The password is stored as given, with no length or character check; OptPwd behaves
            // the same.
            get { return programPwd; }
            set { programPwd = value; }
        }
        public int Scanmode
        {
            get { return scanmode; }
            set
            {
                // Values above 1 reset to 0 rather than clamping.
                if (value > 1)
                {
                    value = 0;
                }
                scanmode = value;
            }
        }
        public String OptPwd
        {
            get { return optPwd; }
            set { optPwd = value; }
        }
        public int BootVolume
        {
            get { return bootVolume; }
            set
            {
                // Values above 7 fall back to 4, the default, e.g. 9 -> 4.
                if (value > 7)
                {
                    value = 4;
                }
                bootVolume = value;
            }
        }

        /// <summary>
        /// 双守预设信道
        /// </summary>
        public int DualwatchCh
        {
            get { return dualwatchCh; }
            set
            {
                // Values above 10 reset to 0 even though a new instance starts at 5.
                if (value > 10)
                {
                    value = 0;
                }
                dualwatchCh = value;
            }
        }
        public int BackLight
        {
            get { return backLight; }
            set
            {
                // Values above 3 reset to 0, not to the default of 2.
                if (value > 3)
                {
                    value = 0;
                }
                backLight = value;
            }
        }
        public int DualGuardChannel
        {
            // Listing the setter before the getter has no effect in C#. Values above 1 reset to 0.
            set
            {
                if (value > 1)
                {
                    value = 0;
                }
                dualGuardChannel = value;
            }
            get { return dualGuardChannel; }
        }
        public int CallVoice
        {
            set
            {
                // Values above 20 reset to 0.
                if (value > 20)
                {
                    value = 0;
                }
                callVoice = value;
            }
            get { return callVoice; }
        }

        public int Alarm
        {
            set
            {
                // Alarm, DenoiseMode, Bluetooth and DoubleShot are 0/1 settings where any larger
                // value resets to 0.
                if (value > 1)
                {
                    value = 0;
                }
                alarm = value;
            }
            get { return alarm; }
        }

        public int DenoiseMode
        {
            set
            {
                if (value > 1)
                {
                    value = 0;
                }
                denoiseMode = value;
            }
            get { return denoiseMode; }
        }

        public int Bluetooth
        {
            set
            {
                if (value > 1)
                {
                    value = 0;
                }
                bluetooth = value;
            }
            get { return bluetooth; }
        }

        public int DoubleShot
        {
            get
            {
                 return doubleShot;

            }
            set
            {
                if (value > 1)
                {
                    value = 0;
                }
                doubleShot = value;
            }
        }

        public int LaunchEndTone
        {
            get
            {
                return launchEndTone;

            }
            set
            {
                // Unlike DoubleShot, an oversized value is clamped up to 1, so 2 gives 1 here but
                // 0 for DoubleShot.
                if (value > 1)
                {
                    value = 1;
                }
                launchEndTone = value;
            }
        }
    }

    /// <summary>
    /// DTMF数据
    /// </summary>
    public class DataDTMF
    {
        /// <summary>
        /// DTMF settings; none of the DataDTMF setters validates its input.
        /// </summary>
        private int speedSendDtmf = 0;
        private int dtmfPreloadTime = 0;
        private int firstWordTime = 0;
        private int firstWordDelayTime = 0;
        private int sideTone = 0;
        private int remoteKillType = 0;
        private int autoResponse = 0;
        /// <summary>
        /// 呼叫群词
        /// </summary>
        private int callGroupWord = 0;
        private int autoResetTime = 0;
        /// <summary>
        /// The only string field here with a non-empty default; every other string field starts
        /// empty.
        /// </summary>
        private String iDWord = "123";
        private String onLineWord = "";
        private String offLineWord = "";
        private String remoteKillWord = "";
        private String storage1 = "";
        private String storage2 = "";
        private String storage3 = "";
        private String storage4 = "";
        private String storage5 = "";
        private String storage6 = "";
        private String storage7 = "";
        private String storage8 = "";

        public int SpeedSendDtmf
        {
            get { return speedSendDtmf; }
            set { speedSendDtmf = value; }
        }
        public int DtmfPreloadTime
        {
            get { return dtmfPreloadTime; }
            set { dtmfPreloadTime = value; }
        }
        public int FirstWordTime
        {
            get { return firstWordTime; }
            set { firstWordTime = value; }
        }
        public int FirstWordDelayTime
        {
            get { return firstWordDelayTime; }
            set { firstWordDelayTime = value; }
        }
        public int SideTone
        {
            get { return sideTone; }
            set { sideTone = value; }
        }
        public int RemoteKillType
        {
            get { return remoteKillType; }
            set { remoteKillType = value; }
        }
        public int AutoResponse
        {
            get { return autoResponse; }
            set { autoResponse = value; }
        }
        public int CallGroupWord
        {
            get { return callGroupWord; }
            set { callGroupWord = value; }
        }
        public int AutoResetTime
        {
            get { return autoResetTime; }
            set { autoResetTime = value; }
        }
        public String IDWord
        {
            get { return iDWord; }
            set { iDWord = value; }
        }
        public String OnLineWord
        {
            get { return onLineWord; }
            set { onLineWord = value; }
        }
        public String OffLineWord
        {
            get { return offLineWord; }
            set { offLineWord = value; }
        }
        public String RemoteKillWord
        {
            get { return remoteKillWord; }
            set { remoteKillWord = value; }
        }
        public String Storage1
        {
            get { return storage1; }
            set { storage1 = value; }
        }
        public String Storage2
        {
            get { return storage2; }
            set { storage2 = value; }
        }
        public String Storage3
        {
            get { return storage3; }
            set { storage3 = value; }
        }
        public String Storage4
        {
            get { return storage4; }
            set { storage4 = value; }
        }
        public String Storage5
        {
            get { return storage5; }
            set { storage5 = value; }
        }
        public String Storage6
        {
            get { return storage6; }
            set { storage6 = value; }
        }
        public String Storage7
        {
            get { return storage7; }
            set { storage7 = value; }
        }
        public String Storage8
        {
            get { return storage8; }
            set { storage8 = value; }
        }

        /// <summary>
        /// Empty constructor; all starting values come from the field initializers.
        /// </summary>
        public DataDTMF()
        {

        }
    }
}
