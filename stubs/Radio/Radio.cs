// Stand-in for the radio, a device that is not here. It holds the radio's 0x2000-byte memory image
// (0xFF when new), a band byte and a version, and answers the programming frames on a serial line,
// here one end of a socat pseudo-terminal pair whose other end the program opens.
//
//     mono Radio.exe LINE BAND [VERSION [echo]]
//
// With "echo" the line echoes: every frame comes back to the program before the answer, as on a
// line whose transmit and receive wires are joined.
//
// Frames are 0x24, a length byte counting the bytes after it, the command byte 0x81, the payload
// and the XOR of the payload. A handshake ("CONNECT") is answered with the model, the band and the
// version; the frame after it carries the password, accepted when it matches the one stored at
// 0x1000 or is the fixed key that information sessions send; then blocks are read and written
// until "END".
using System;
using System.IO;
using System.Text;

class Radio
{
    const byte ACK = 0x06;
    const byte NACK = 0x15;
    const int PASSWORD_ADDRESS = 0x1000;
    const string INFORMATION_KEY = "60898";

    static byte[] memory = new byte[0x2000];
    static byte band;
    static byte[] version;
    // Two streams on the one line: a FileStream that both reads and writes sends its buffered
    // input back out with its next write.
    static Stream input;
    static Stream output;
    static bool passwordNext = false;
    static bool echo;

    static void Main(string[] args)
    {
        for (int i = 0; i < memory.Length; i++)
        {
            memory[i] = 0xFF;
        }
        band = byte.Parse(args[1]);
        version = Encoding.ASCII.GetBytes((args.Length > 2 ? args[2] : "V1.00").PadRight(5).Substring(0, 5));
        echo = args.Length > 3 && args[3] == "echo";
        input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
        Console.WriteLine("Radio stand-in on " + args[0] + ", band " + band);
        while (true)
        {
            byte[] frame = ReadFrame();
            if (frame != null)
            {
                if (echo)
                {
                    output.Write(frame, 0, frame.Length);
                }
                Answer(frame);
            }
        }
    }

    /// <summary>
    /// The next whole frame, or null when its checksum is wrong.
    /// </summary>
    static byte[] ReadFrame()
    {
        while (ReadByte() != 0x24)
        {
        }
        byte[] frame = new byte[ReadByte() + 2];
        frame[0] = 0x24;
        frame[1] = (byte)(frame.Length - 2);
        for (int i = 2; i < frame.Length; i++)
        {
            frame[i] = ReadByte();
        }
        byte check = 0;
        for (int i = 3; i < frame.Length - 1; i++)
        {
            check ^= frame[i];
        }
        return check == frame[frame.Length - 1] ? frame : null;
    }

    static byte ReadByte()
    {
        int b = input.ReadByte();
        if (b < 0)
        {
            Environment.Exit(0);
        }
        return (byte)b;
    }

    static void Answer(byte[] frame)
    {
        byte op = frame[3];
        if (op == 0x02 && Encoding.ASCII.GetString(frame, 4, 7) == "CONNECT")
        {
            byte[] reply = new byte[13];
            Encoding.ASCII.GetBytes("M10-99").CopyTo(reply, 0);
            reply[6] = 0;
            reply[7] = band;
            version.CopyTo(reply, 8);
            passwordNext = true;
            Send(reply);
        }
        else if (passwordNext)
        {
            passwordNext = false;
            string key = Text(frame, 4);
            Send(key == INFORMATION_KEY || key == Text(memory, PASSWORD_ADDRESS) ? ACK : NACK);
        }
        else if (frame.Length == 8 && Encoding.ASCII.GetString(frame, 4, 3) == "END")
        {
            Send(ACK);
        }
        else
        {
            int address = (frame[4] << 8) | frame[5];
            int count = frame[6];
            if (op == 0x52)
            {
                byte[] reply = new byte[4 + count];
                Array.Copy(frame, 3, reply, 0, 4);
                Array.Copy(memory, address, reply, 4, count);
                Send(reply);
            }
            else
            {
                Array.Copy(frame, 7, memory, address, count);
                Send(ACK);
            }
        }
    }

    /// <summary>
    /// Up to 6 characters from start, ending at a 0x00 or 0xFF byte.
    /// </summary>
    static string Text(byte[] bytes, int start)
    {
        int length = 0;
        while (length < 6 && bytes[start + length] != 0x00 && bytes[start + length] != 0xFF)
        {
            length++;
        }
        return Encoding.ASCII.GetString(bytes, start, length);
    }

    static void Send(params byte[] payload)
    {
        byte[] frame = new byte[payload.Length + 4];
        frame[0] = 0x24;
        frame[1] = (byte)(payload.Length + 2);
        frame[2] = 0x81;
        payload.CopyTo(frame, 3);
        for (int i = 0; i < payload.Length; i++)
        {
            frame[frame.Length - 1] ^= payload[i];
        }
        output.Write(frame, 0, frame.Length);
        output.Flush();
    }
}
