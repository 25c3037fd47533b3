/*
 * Checks that DataSystemInfo setters keep settings in range: ToT, PriorCh and BootVolume clamp to
 * their top (11 gives 10, 17 gives 16, 8 gives 4), while Save, PowerCh and PF1Short fall back to
 * 0.
 */
using CPS_NoneDisplay;
using CPS_NoneDisplay.Data;
using Xunit;

public class DataSystemInfoTests
{
    [Fact]
    public void OutOfRangeSettingsAreClampedOrReset()
    {
        DataSystemInfo s = new DataSystemInfo();

        s.ToT = 11;
        Assert.Equal(10, s.ToT);
        s.PriorCh = 17;
        Assert.Equal(16, s.PriorCh);
        s.Save = 13;
        Assert.Equal(0, s.Save);
        s.BootVolume = 8;
        Assert.Equal(4, s.BootVolume);
        // A scrambling frequency past 4000 becomes 2000, not 4000; 2000 and 4000 themselves are
        // kept.
        s.ScramFreq1 = 4001;
        Assert.Equal(2000, s.ScramFreq1);
        s.ScramFreq2 = 2000;
        Assert.Equal(2000, s.ScramFreq2);
        s.ScramFreq3 = 4000;
        Assert.Equal(4000, s.ScramFreq3);
        s.PowerCh = FormChannelInfo.channelNum;
        Assert.Equal(16, s.PowerCh);
        s.PowerCh = FormChannelInfo.channelNum + 1;
        Assert.Equal(0, s.PowerCh);
        s.PF1Short = FormSystemInfo.PFKeyNum;
        Assert.Equal(FormSystemInfo.PFKeyNum, s.PF1Short);
        s.PF1Short = FormSystemInfo.PFKeyNum + 1;
        Assert.Equal(0, s.PF1Short);
    }
}
