/*
 * Adds a single-byte write by wrapping the byte in a one-element array.
 */
using System.IO.Ports;

namespace CPS_NoneDisplay.Data
{
    class MySerialPort : SerialPort
    {
        public void WriteByte(byte dat)
        {
            byte[] tmp = new byte[1];
            tmp[0] = dat;
            Write(tmp, 0, 1);
        }
    }
}
