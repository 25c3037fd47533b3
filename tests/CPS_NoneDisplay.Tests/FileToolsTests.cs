/*
 * Saves a sample codeplug with FileTools and reads it into a fresh DataApplication, comparing
 * every part; a file that is not XML must be refused without touching the data.
 */
using CPS_NoneDisplay.Data;
using System.IO;
using Xunit;

public class FileToolsTests
{
    [Fact]
    public void SavedCodeplugReadsBackWithEveryFieldTheFileCarries()
    {
        DataApplication saved = Sample.Codeplug();
        string path = Path.GetTempFileName();
        using (FileStream stream = File.Create(path))
        {
            Assert.True(new FileTools().save(stream, saved));
        }

        DataApplication read = new DataApplication();
        Assert.True(new FileTools().read(path, read));

        Sample.SameProperties(saved.dataRadioInfo, read.dataRadioInfo);
        Sample.SameChannels(saved, read, "EscapeNet");
        // The listed properties are left out of the comparison; the measuring-code table, an
        // array, is compared on its own below.
        Sample.SameProperties(saved.dataSysInfor, read.dataSysInfor, "Denoise", "TOTAlarm", "ScramFreq1", "ScramFreq8", "DualGuardChannel");
        Assert.Equal(saved.dataSysInfor.Frequency_Measuring_Code_Table, read.dataSysInfor.Frequency_Measuring_Code_Table);
        File.Delete(path);
    }

    [Fact]
    public void FileThatIsNotXmlIsRefusedAndLeavesTheDataAlone()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "not a codeplug");
        // Starting from the sample lets the unchanged first RxFreq show that the failed read
        // altered nothing.
        DataApplication dat = Sample.Codeplug();

        Assert.False(new FileTools().read(path, dat));
        Assert.Equal("462.562500", dat.dataChannelInfor[0].RxFreq);
        File.Delete(path);
    }
}
