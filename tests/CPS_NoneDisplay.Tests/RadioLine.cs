using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

/// <summary>
/// A socat pseudo-terminal pair: Port is the program's end, and the radio stand-in (stubs/Radio)
/// answers on the other, unless the line is made without it; with echo, every frame the program
/// sends comes back to it before the answer.
/// </summary>
sealed class RadioLine : IDisposable
{
    public const int Band = 1;
    public readonly string Port;
    private readonly string dir;
    private readonly Process socat;
    private readonly Process radio;

    public RadioLine(bool withRadio = true, bool echo = false)
    {
        dir = Path.Combine(Path.GetTempPath(), "radioline-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Port = Path.Combine(dir, "app");
        string radioEnd = Path.Combine(dir, "radio");
        socat = Process.Start("socat", "pty,raw,echo=0,link=" + radioEnd + " pty,raw,echo=0,link=" + Port);
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(radioEnd)); i++)
        {
            Thread.Sleep(50);
        }
        if (withRadio)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radio.exe") + "\" " + radioEnd + " " + Band + (echo ? " V1.00 echo" : ""));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            radio = Process.Start(start);
            radio.StandardOutput.ReadLine();
        }
    }

    public void Dispose()
    {
        if (radio != null)
        {
            radio.Kill();
        }
        socat.Kill();
        socat.WaitForExit();
        Directory.Delete(dir, true);
    }
}
