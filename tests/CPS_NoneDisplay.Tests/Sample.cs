/*
 * Builds a sample codeplug with many channel, system and radio-info values set, and compares
 * objects property by property through reflection, so tests can check that a codeplug comes back
 * unchanged. SameChannels runs SameProperties on each channel pair. The assembly attribute turns
 * off parallel running for every test in this assembly.
 */
using CPS_NoneDisplay.Data;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A codeplug with every field set away from its default, and a property-by-property comparison.
/// </summary>
static class Sample
{
    public static DataApplication Codeplug()
    {
        DataApplication dat = new DataApplication();
        // Channels 0, 1 and 15 are set through ch, so the array needs at least 16 entries.
        DataChannelInfo[] ch = dat.dataChannelInfor;
        ch[0].RxFreq = "462.562500"; ch[0].TxFreq = "467.562500"; ch[0].RxCtsDcs = "88.5"; ch[0].TxCtsDcs = "D023N";
        ch[0].PowerMode = 1; ch[0].BandWide = 0; ch[0].ScanAdd = 1; ch[0].BusyLock = 1; ch[0].Compand = 1; ch[0].Scram = 5;
        ch[0].Test_Code_Type = 1; ch[0].Test_Code = 1; ch[0].Frequency_measuring_code_1 = "D023N";
        ch[1].RxFreq = "400.125000"; ch[1].TxFreq = "400.125000"; ch[1].RxCtsDcs = "D754I"; ch[1].TxCtsDcs = "254.1";
        ch[1].JmpFreq = 1; ch[1].EscapeNet = 1; ch[1].Test_Code_Type = 3; ch[1].Frequency_measuring_code_2 = "12AB";
        // An empty TxFreq keeps a blank string in the sample.
        ch[15].RxFreq = "470.000000"; ch[15].TxFreq = "";

        DataSystemInfo s = dat.dataSysInfor;
        s.Sql = 3; s.Voice = 2; s.ToT = 7; s.Save = 5; s.Scanmode = 1; s.ProgramPwd = "1234"; s.OptPwd = "";
        s.VoxLv = 4; s.VoxDelay = 6; s.Tail = 2; s.Beep = 0; s.JmpMode = 3; s.Pd = 1; s.Testjump = 1; s.Testmode = 1;
        s.FHType = 1; s.PowerCh = 9; s.LaunchEndTone = 0; s.CallVoice = 12; s.BackLight = 3; s.BootVolume = 6;
        s.DualwatchCh = 8; s.Alarm = 1; s.DenoiseMode = 1; s.Bluetooth = 1; s.DoubleShot = 1; s.Denoise = 1;
        s.PF1Short = 3; s.PF1Long = 4; s.PF2Short = 5; s.PF2Long = 6; s.PF3Short = 7; s.PF3Long = 8;
        s.TOTAlarm = 2; s.ScramFreq1 = 3500; s.ScramFreq8 = 2500; s.DualGuardChannel = 1;
        for (int i = 0; i < 16; i++)
        {
            // X24 gives upper-case hex padded to 24 digits, so i = 3 gives 21, written as 22 zeros
            // followed by "15".
            s.Frequency_Measuring_Code_Table[i] = (i * 7).ToString("X24");
        }

        dat.dataRadioInfo.Model = 1; dat.dataRadioInfo.SerialNumber = "SN2026121801";
        dat.dataRadioInfo.SoftwareVersion = "V1.02"; dat.dataRadioInfo.FrequencyBand = 2;
        dat.dataRadioInfo.Embeddedinformation = "Depot 7 north"; dat.dataRadioInfo.JmpFreq = 1;
        return dat;
    }

    /// <summary>
    /// Every public property other than arrays and those named in skip is equal in both.
    /// </summary>
    public static void SameProperties(object expected, object actual, params string[] skip)
    {
        // Only public properties are compared, and fields are not.
        foreach (PropertyInfo p in expected.GetType().GetProperties())
        {
            if (p.PropertyType.IsArray || System.Array.IndexOf(skip, p.Name) >= 0)
            {
                continue;
            }
            // The null index argument means an indexed property would throw here.
            object e = p.GetValue(expected, null), a = p.GetValue(actual, null);
            // The static object.Equals treats two nulls as equal and compares boxed values, and
            // the message names the property that differs.
            Assert.True(Equals(e, a), p.Name + ": expected " + e + ", got " + a);
        }
    }

    public static void SameChannels(DataApplication expected, DataApplication actual, params string[] skip)
    {
        // The bound comes from expected, so an actual array with fewer channels throws
        // IndexOutOfRangeException.
        for (int i = 0; i < expected.dataChannelInfor.Length; i++)
        {
            SameProperties(expected.dataChannelInfor[i], actual.dataChannelInfor[i], skip);
        }
    }
}
