/*
 * Drives the forms without a radio: opening a saved sample must reach the channel grid and the
 * static settings, saving must write what the window holds, and a measuring code typed into the
 * grid must land in the settings table and show as it decodes.
 */
using CPS_NoneDisplay;
using CPS_NoneDisplay.Data;
using System.IO;
using Xunit;

public class FormTests
{
    [Fact]
    public void OpenShowsTheFileInTheChannelGridAndSettings()
    {
        string path = Path.GetTempFileName();
        using (FileStream stream = File.Create(path))
        {
            new FileTools().save(stream, Sample.Codeplug());
        }
        using (FormMain form = new FormMain())
        {
            form.Show();
            form.OpenFile(path);

            Assert.Equal("462.562500", form.formChannelInfo.grid.Rows[0].Cells["RxFreq"].Value);
            Assert.Equal("D754I", form.formChannelInfo.grid.Rows[1].Cells["RxCtsDcs"].Value);
            // After OpenFile the static settings reference is the window's own object, not a copy.
            Assert.Same(form.data.dataSysInfor, FormSystemInfo.systemInfoDat);
            Assert.Equal("1234", FormSystemInfo.systemInfoDat.ProgramPwd);
        }
        File.Delete(path);
    }

    [Fact]
    public void SaveWritesTheShownData()
    {
        string path = Path.GetTempFileName();
        using (FormMain form = new FormMain())
        {
            // Edits go straight into data without ShowData; SaveFile writes data itself, so they
            // still reach the file.
            form.data.dataChannelInfor[3].RxFreq = "433.000000";
            form.data.dataSysInfor.Sql = 7;
            form.SaveFile(path);
        }
        DataApplication read = new DataApplication();

        Assert.True(new FileTools().read(path, read));
        Assert.Equal("433.000000", read.dataChannelInfor[3].RxFreq);
        Assert.Equal(7, read.dataSysInfor.Sql);
        File.Delete(path);
    }

    [Fact]
    public void EditedMeasuringCodeGoesIntoTheTableAndShowsAsItReadsBack()
    {
        DataApplication dat = new DataApplication();
        // No FormMain here, so the static settings are pointed at this data by hand; the grid
        // handler writes into them.
        FormSystemInfo.systemInfoDat = dat.dataSysInfor;
        using (FormChannelInfo form = new FormChannelInfo())
        {
            form.ShowData(dat.dataChannelInfor);
            form.Show();

            form.grid.Rows[2].Cells["Test_Code_Type"].Value = 1;
            form.grid.Rows[2].Cells["Frequency_measuring_code_1"].Value = "d023n";

            Assert.Equal("639F40000000000000000000", dat.dataSysInfor.Frequency_Measuring_Code_Table[2]);
            Assert.Equal("D023N", form.grid.Rows[2].Cells["Frequency_measuring_code_1"].Value);

            // With the entry cleared, changing the type alone rebuilds it from the cell's D023N,
            // and type 2 yields the same 24 digits.
            dat.dataSysInfor.Frequency_Measuring_Code_Table[2] = "";
            form.grid.Rows[2].Cells["Test_Code_Type"].Value = 2;
            Assert.Equal("639F40000000000000000000", dat.dataSysInfor.Frequency_Measuring_Code_Table[2]);
        }
    }
}
