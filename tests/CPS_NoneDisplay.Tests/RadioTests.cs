/*
 * Runs whole sessions through FormMain.RunSession against the radio process on a pseudo-terminal
 * pair made by RadioLine. A written codeplug and written information must read back, also on an
 * echoing line; a wrong password and a foreign band must be refused; a line with nothing on the
 * far end must end in a handshake failure within seconds. Window builds an unshown window on the
 * line's port; Writable makes a sample codeplug with model 0 and the line's band.
 */
using CPS_NoneDisplay;
using CPS_NoneDisplay.Data;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Xunit;

public class RadioTests
{
    private static FormMain Window(RadioLine line, DataApplication data)
    {
        FormMain form = new FormMain();
        form.portBox.Text = line.Port;
        form.data = data;
        // Needed after replacing data: the constructor bound its own data, and the password sent
        // comes from the static settings this repoints.
        form.ShowData();
        return form;
    }

    private static DataApplication Writable()
    {
        DataApplication data = Sample.Codeplug();
        data.dataRadioInfo.Model = 0;
        data.dataRadioInfo.FrequencyBand = RadioLine.Band;
        return data;
    }

    [Fact]
    public void WrittenCodeplugReadsBack()
    {
        using (RadioLine line = new RadioLine())
        {
            DataApplication written = Writable();
            // Last_set_time keeps only minutes, so a write at 10:15:40 after a start at 10:15:30
            // stores 10:15; without the minute back, that would fall before the start.
            DateTime before = DateTime.Now.AddMinutes(-1);
            using (FormMain form = Window(line, written))
            {
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_WRITE, false));
            }
            using (FormMain form = Window(line, new DataApplication()))
            {
                // The read sends this password; it must match the one the write stored, or the
                // radio answers NACK, as WrongPasswordIsRefused shows.
                form.data.dataSysInfor.OptPwd = "1234";
                form.ShowData();
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_READ, false));

                DataApplication read = form.data;
                // The read replaced data, and the static settings must follow the new object.
                Assert.Same(read.dataSysInfor, FormSystemInfo.systemInfoDat);
                // Listed names are left out of the comparison; the password and set time are
                // checked on their own below.
                Sample.SameChannels(written, read, "Frequency_measuring_code_1", "Frequency_measuring_code_2");
                Sample.SameProperties(written.dataSysInfor, read.dataSysInfor,
                    "OptPwd", "Pd", "JmpMode", "DualwatchCh", "Alarm", "DenoiseMode", "Scanmode", "Last_set_time");
                Assert.Equal("1234", read.dataSysInfor.OptPwd);
                DateTime set = DateTime.ParseExact(read.dataSysInfor.Last_set_time, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                Assert.InRange(set, before, DateTime.Now);
                // Band and version come from the radio's handshake reply: the line's band and the
                // default V1.00.
                Assert.Equal(RadioLine.Band, read.dataRadioInfo.FrequencyBand);
                Assert.Equal("V1.00", read.dataRadioInfo.SoftwareVersion);
            }
        }
    }

    [Fact]
    public void WrittenInformationReadsBackAloneAndWithTheCodeplug()
    {
        using (RadioLine line = new RadioLine())
        {
            using (FormMain form = Window(line, Writable()))
            {
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_WRITE, true));
            }
            using (FormMain form = Window(line, new DataApplication()))
            {
                // Local edits made before the information read: RxFreq must survive, since only
                // four fields are copied, while Model is overwritten with the read 0.
                form.data.dataChannelInfor[0].RxFreq = "446.006250";
                form.data.dataRadioInfo.Model = 1;
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_READ, true));

                Assert.Equal("SN2026121801", form.data.dataRadioInfo.SerialNumber);
                Assert.Equal("Depot 7 north", form.data.dataRadioInfo.Embeddedinformation);
                Assert.Equal(0, form.data.dataRadioInfo.Model);
                Assert.Equal("V1.00", form.data.dataRadioInfo.SoftwareVersion);
                Assert.Equal("446.006250", form.data.dataChannelInfor[0].RxFreq);

                // A full codeplug read brings the information back too, so both writes coexist in
                // the radio's memory.
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_READ, false));
                Assert.Equal("SN2026121801", form.data.dataRadioInfo.SerialNumber);
                Assert.Equal("Depot 7 north", form.data.dataRadioInfo.Embeddedinformation);
            }
        }
    }

    [Fact]
    public void EchoingLineStillWritesAndReads()
    {
        // With echo, each frame the program sends returns before the answer, so the session must
        // pass over its own frames.
        using (RadioLine line = new RadioLine(true, true))
        using (FormMain form = Window(line, Writable()))
        {
            Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_WRITE, false));
            Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_WRITE, true));
            form.data.dataSysInfor.OptPwd = "1234";
            Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_READ, false));
            Assert.Equal("462.562500", form.data.dataChannelInfor[0].RxFreq);
            // Cleared so the information read has to refill it.
            form.data.dataRadioInfo.SerialNumber = "";
            Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_READ, true));
            Assert.Equal("SN2026121801", form.data.dataRadioInfo.SerialNumber);
        }
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        using (RadioLine line = new RadioLine())
        {
            using (FormMain form = Window(line, Writable()))
            {
                Assert.Equal(RESULT_STATE.SUCCESS, form.RunSession(WRIFREQ_DIR.DIR_WRITE, false));
                form.data.dataSysInfor.OptPwd = "9999";
                Assert.Equal(RESULT_STATE.ILLEAGE_PWD, form.RunSession(WRIFREQ_DIR.DIR_READ, false));
            }
        }
    }

    [Fact]
    public void WriteToARadioOfAnotherBandIsRefused()
    {
        using (RadioLine line = new RadioLine())
        {
            DataApplication data = Writable();
            // One band above the radio's, so the write must be refused.
            data.dataRadioInfo.FrequencyBand = RadioLine.Band + 1;
            using (FormMain form = Window(line, data))
            {
                Assert.Equal(RESULT_STATE.ILLEAGE_FREDBAND, form.RunSession(WRIFREQ_DIR.DIR_WRITE, false));
            }
        }
    }

    [Fact]
    public void SilentLineEndsTheSessionInsteadOfHanging()
    {
        // No radio on the line: nothing ever answers the handshake.
        using (RadioLine line = new RadioLine(false))
        using (FormMain form = Window(line, new DataApplication()))
        {
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Equal(RESULT_STATE.ILLEAGE_HANDSHAKE, form.RunSession(WRIFREQ_DIR.DIR_READ, false));
            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);

            // A session that starts after the watchdog has run down ends the same way.
            MySerialPort port = new MySerialPort();
            port.PortName = line.Port;
            port.Open();
            WriFreq late = new WriFreq(port, form.data, WRIFREQ_DIR.DIR_READ);
            Thread.Sleep(1500);
            RESULT_STATE result = RESULT_STATE.SUCCESS;
            // On a background thread with a 10 s join, so a hanging session fails the test rather
            // than blocking the run.
            Thread session = new Thread(() => result = late.DoIt());
            session.IsBackground = true;
            session.Start();
            Assert.True(session.Join(10000), "the session hangs");
            Assert.Equal(RESULT_STATE.ILLEAGE_HANDSHAKE, result);
            port.Close();
        }
    }
}
