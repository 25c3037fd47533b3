/*
 * Puts each language into the in-memory setting and reloads it, then checks that a new channel's
 * RxCtsDcs and TxCtsDcs start at that language's off word and that an off word or empty measuring
 * code decodes as its none word; finally restores English for the other tests.
 */
using CPS_NoneDisplay.Data;
using CPS_NoneDisplay.Properties;
using CPS_NoneDisplay.Tools;
using Xunit;

public class LanguageTests
{
    [Theory]
    [InlineData("Chinese", "关", "无")]
    [InlineData("English", "Off", "None")]
    public void SettingDecidesTheOffAndNoneWords(string language, string off, string none)
    {
        try
        {
            Settings.Default["Language"] = language;
            LanguageTools.LoadSetting();

            DataChannelInfo channel = new DataChannelInfo();
            Assert.Equal(off, channel.RxCtsDcs);
            Assert.Equal(off, channel.TxCtsDcs);
            Assert.Equal(none, ProcessTestCode.ExplainTextCode(0, WriFreq.ToHexString(ProcessTestCode.LoadTextCode(off, 0))));
            Assert.Equal(none, ProcessTestCode.ExplainTextCode(0, WriFreq.ToHexString(ProcessTestCode.LoadTextCode("", 0))));
        }
        finally
        {
            Settings.Default["Language"] = "English";
            LanguageTools.LoadSetting();
        }
    }
}
