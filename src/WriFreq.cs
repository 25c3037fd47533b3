/*
 * Reads a radio's memory into a DataApplication, or writes one back, over a serial port using
 * frames made of 0x24, a length byte, a command byte, a payload and an XOR checksum. DoIt1 and
 * DoIt run handShake first. Then a block loop (readInfo1/writeInfo1 or newReadInfo/newWriteInfo)
 * sends one request and polls for its reply before eepAddr moves on. A 400 ms timer enabled in the
 * constructor acts as a watchdog on another thread, sharing state, flagRetry, timesForRetry and
 * flagTransmitting with the loops. The explain* and get* helpers decode into bufForData, while
 * convertChnelData and the load* helpers pack appData into bufdata for writing.
 */
using CPS_NoneDisplay.Tools;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Holds one session's state. The direction fixed in the constructor decides whether bufForData
    /// is a fresh object to decode into or the caller's own data. Every field below keeps its value
    /// from one call on the instance to the next.
    /// </summary>
    class WriFreq
    {
        /// <summary>
        /// Watchdog timer. Its Elapsed handler runs on a thread-pool thread, not on the thread
        /// looping in handShake or the block methods, and it reaches them only through the shared
        /// fields.
        /// </summary>
        System.Timers.Timer timer;

        /// <summary>
        /// Enabling the timer here makes the ticks start at construction, before DoIt or DoIt1 is
        /// called. AutoReset keeps it firing every interval rather than once.
        /// </summary>
        void TimerInit()
        {
            timer = new System.Timers.Timer();
            // With timesForRetry at 3, a step that makes no progress is abandoned on the third
            // tick after its last reset. That is 800 to 1200 ms, depending on where in the
            // interval the reset fell; with a count of 5 it is 1600 to 2000 ms.
            timer.Interval = 400;//执行间隔时间,单位为毫秒
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            timer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
        }


        DataApplication dataApplication = new DataApplication();

        // 读写成功进度条
        public int progressV = 96;

        /// <summary>
        /// Body length taken from the byte after 0x24 in a received frame. It counts the command
        /// byte, the payload and the checksum. The bulk readers wait until that many bytes are
        /// buffered, then read the body into bufForReceiveData from index 0.
        /// </summary>
        private int packetPageLen = 0;
        public bool model_pd = true;
        /// <summary>
        /// True once the 0x24 and the length byte of a reply have been consumed and only the body
        /// remains to be read. Each request step sets it back to false.
        /// </summary>
        private bool sppd = false;
        /// <summary>
        /// True when the line returns each request as an echo ahead of the radio's reply. handShake
        /// sets it false when the handshake reply arrives and true when the password request comes
        /// back unchanged. While it is true, the bulk readers skip one frame per request.
        /// </summary>
        private bool single_comport = true;
        /// <summary>
        /// Counts frames seen since the last request on an echoing line. A value of 1 means the
        /// next frame is the echo and is skipped; 2 means the echo has been consumed and the next
        /// frame is the reply.
        /// </summary>
        private int times = 1;
        /// <summary>
        /// Channel number used by readInfo and writeInfo. It advances after each channel's second
        /// block, the settings block.
        /// </summary>
        private int numOfChannel = 0;
        /// <summary>
        /// Index, within the handshake reply held in COM_Buffer, of the band byte. explainFreqBand
        /// stores it and setRadioInfo2 compares it with the project's frequency band.
        /// </summary>
        private int FreqRangeByteIndex = 10;
        /// <summary>
        /// Set to 1 by DoIt1 and to 2 by DoIt. In STATE_HANDSHAKE4, handShake uses it to choose
        /// between sending the checkkey arrays as they stand and first writing the operator
        /// password into them.
        /// </summary>
        private int radioinfo1 = 0;

        /// <summary>
        /// Offsets into a received body held in bufForReceiveData from index 0. Byte 0 is the
        /// command byte, ack_nackIdx 1 is the payload byte compared with COM_ACK, block data starts
        /// at dataIdx 5, and the checksum is the last byte. pkt_count and chkIdx are recomputed for
        /// each frame: for a 14-byte body, pkt_count is 14 - 2 = 12 and chkIdx is 1 + 12 = 13, so
        /// the XOR of bytes 1 to 12 must equal byte 13.
        /// </summary>
        int pkt_count = 0;
        int type_count = 1;
        int version_count = 5;
        int data_count = 8;
        int pktIdx = 1;
        int typeIdx = 0;
        int chkIdx = 0;
        /// <summary>
        /// The five version bytes (version_count) are copied from COM_Buffer starting at
        /// newVersionIdx 11. versionIdx only sets the loop bounds, 9 to 13.
        /// </summary>
        int versionIdx = 9;
        int newVersionIdx = 11;
        int ack_nackIdx = 1;
        int dataIdx = 5;

        /// <summary>
        /// Outgoing frame buffer of 136 bytes: the largest template, new_dat1 at 135 bytes, plus
        /// its checksum. Composition_Package overwrites its front for every request, and only the
        /// current frame's length is sent.
        /// </summary>
        byte[] send_data_package = new byte[136];

        /// <summary>
        /// The ASCII ACK and NAK control codes. Replies are only tested for COM_ACK; any other
        /// value counts as a refusal.
        /// </summary>
        static int COM_ACK = 0x06;
        static int COM_NACK = 0x15;

        static int MAX_COM_BUF_LEN = 1024;

        /// <summary>
        /// Frame assembled byte by byte by COM_Pkt_Recv. Index 0 is 0x24, index 1 the length, index
        /// 2 the command, the payload starts at 3, and the checksum follows the payload. The next
        /// frame overwrites it, so a caller reads it as soon as COM_Buf_State turns 1.
        /// </summary>
        byte[] COM_Buffer = new byte[MAX_COM_BUF_LEN];
        /// <summary>
        /// Number of payload bytes stored so far in the frame being assembled.
        /// </summary>
        int COM_Buf_Index = 0;
        /// <summary>
        /// Set to 1 by COM_Pkt_Recv when a frame passes its checksum. The polling loops test it,
        /// reset it to 0 and then read COM_Buffer.
        /// </summary>
        int COM_Buf_State = 0;

        /// <summary>
        /// Parser state for COM_Pkt_Recv. It survives between calls, so a half-received frame
        /// carries on with the next byte even when the calling loop has changed state.
        /// </summary>
        public COM_PKT_STATE ComPktState = COM_PKT_STATE.PKT_STATE_SYNC;

        /// <summary>
        /// One-byte buffer for the states that feed COM_Pkt_Recv a single byte per pass.
        /// </summary>
        byte[] tmp_com_buffer = new byte[1];

        /// <summary>
        /// Read request template. Bytes 4 and 5 hold the block address, high byte first, and byte 6
        /// holds the byte count. readInfo1 and readInfo rewrite the address before each request,
        /// and Composition_Package replaces bytes 1 and 2 when framing.
        /// </summary>
        private byte[] read_cmd = new byte[] { 0x24, 0x06, 0x81, 0x52, 0x00, 0x00, 0x08 };
        /// <summary>
        /// Second read template, used by newReadInfo. That method rewrites byte 6 with readlength
        /// for each request and bytes 4 and 5 with the next address after each good reply.
        /// </summary>
        private byte[] read_cmd2 = new byte[] { 0x24, 0x06, 0x81, 0x52, 0x03, 0x00, 0x08 };
        /// <summary>
        /// Write request with a 128-byte data field: 7 header bytes plus 128 data bytes, 135 in
        /// all. newWriteInfo copies image bytes into it from index 7, rewrites the address bytes
        /// and restores it from new_dat2 after each acknowledged block.
        /// </summary>
        private byte[] new_dat1 = new byte[] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x80,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF };

        /// <summary>
        /// Unchanged copy of new_dat1's starting content. Copying it back after each block returns
        /// every data byte to 0xFF, so bytes beyond a shorter block do not keep the previous
        /// block's data.
        /// </summary>
        private byte[] new_dat2 = new byte[] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x80,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF,  0xFF, 0xFF,
                                      0xFF, 0xFF };

        /// <summary>
        /// Write cursor into bufdata for convertChnelData. The load* helpers copy their eight bytes
        /// to bufdata[dataIndex], and loadLastSetTime uses its value to choose which half of the
        /// time to store.
        /// </summary>
        private int dataIndex = 0;
        /// <summary>
        /// Offset of the data field in the write templates, just after the 7 header bytes.
        /// </summary>
        private int bufIndex = 7;

        // 读取到的数据临时存放数组
        private byte[] bufForReceiveData = new byte[206];
        /// <summary>
        /// Memory image to write, indexed by radio address from 0 to 0x1FFF. In the write direction
        /// convertChnelData fills it with 0xFF and then the encoded data, and newWriteInfo sends
        /// slices of it.
        /// </summary>
        private byte[] bufdata = new Byte[8192];
        /// <summary>
        /// Read position in bufcodedat for the copy at the end of convertChnelData. It starts at 0.
        /// </summary>
        private int codedatIdx = 0;
        /// <summary>
        /// Sixteen detection codes of 12 bytes each, 192 bytes in all, as packed by loadDetectcode.
        /// </summary>
        private byte[] bufcodedat = new byte[192];
        private byte[] buf1 = new byte[8];


        /// <summary>
        /// Handshake request. handShake also compares an incoming frame with its first 12 bytes to
        /// recognise the echo of this request.
        /// </summary>
        private byte[] handshake = new byte[] { 0x24, 0x0B, 0x81, 0x02, 0x43, 0x4F, 0x4E, 0x4E, 0x45, 0x43, 0x54, 0x02 };
        /// <summary>
        /// Password request for reading. Bytes 4 to 9 form a six-byte field that DoIt's handshake
        /// overwrites with the operator password, padded with zeros; the change stays in this
        /// field.
        /// </summary>
        public byte[] checkkey_read = new byte[] { 0x24, 0x09, 0x81, 0x52, 0x36, 0x30, 0x38, 0x39, 0x38, 0x00 };
        /// <summary>
        /// Write-direction twin of checkkey_read, differing only at index 3. DoIt's write handshake
        /// fills the same six-byte field at bytes 4 to 9.
        /// </summary>
        byte[] checkkey_write = new byte[] { 0x24, 0x09, 0x81, 0x57, 0x36, 0x30, 0x38, 0x39, 0x38, 0x00 };
        /// <summary>
        /// End-of-session requests for reading and writing, again differing only at index 3. The
        /// radio's reply to them is checked for ACK to decide success.
        /// </summary>
        private byte[] read_finish_cmd = new byte[] { 0x24, 0x06, 0x81, 0x52, 0x45, 0x4E, 0x44 };
        private byte[] write_finish_cmd = new byte[] { 0x24, 0x06, 0x81, 0x57, 0x45, 0x4E, 0x44 };

        /// <summary>
        /// Pristine 15-byte write template with an eight-byte data field. dat2 is restored from it
        /// after every acknowledged block.
        /// </summary>
        private byte[] dat1 = new byte[] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x08,
                                             0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF };

        /// <summary>
        /// Working write frame for 8-byte blocks: bytes 7 to 14 take the block's data and bytes 4
        /// and 5 the address. The load* helpers also use it as scratch space while building
        /// bufdata, and newWriteInfo borrows its first seven bytes as a header.
        /// </summary>
        private byte[] dat2 = new byte[] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x08, 
	                                         0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,  0xFF,  0xFF};

        private byte[] TabelEndCommucation = new byte[] { 0x45, 0x4E, 0x44, 0x23 };

        //读写频数据
        public ushort eepAddr = 960;
        public ushort eepAddr1 = 992;
        /// <summary>
        /// Object the decoders write into. In the read direction it is a new DataApplication and
        /// the caller's object is left alone; in the write direction it is the caller's own object,
        /// the same one as appData.
        /// </summary>
        public DataApplication bufForData = null;
        /// <summary>
        /// Source of the data to write; in the read direction it holds the caller's object.
        /// </summary>
        private DataApplication appData = null;

        // 读写频串口
        public MySerialPort sp = null;

        // 读或写频标志
        public WRIFREQ_DIR opDir = WRIFREQ_DIR.DIR_READ;

        // 通信状态
        public STATE state = STATE.STATE_HANDSHAKE1;
        // 通信状态发生改变时调用
        public event comState comstate;
        public event RWState rwstate;

        // 是否正在通信
        public bool flagTransmitting = false;
        // 是否失败，连续失败多次失败后停止发送
        private bool flagRetry = false;
        /// <summary>
        /// Watchdog countdown, decremented by Timer_Elapsed. Each step that makes progress sets it
        /// back, usually to 3. The tick that takes it to 0 ends the session or, in
        /// STATE_HANDSHAKE2, switches to the next port.
        /// </summary>
        private int timesForRetry = 3;

        /// <summary>
        /// Set to 1 by setRadioInfo2 when the band byte in the handshake reply differs from the
        /// project's band. DoIt's write handshake stops with ILLEAGE_FREDBAND while it is 1.
        /// </summary>
        private int FreqBand = 0;

        System.IFormatProvider Provider =
           System.Globalization.CultureInfo.CreateSpecificCulture("en");
        public int totel1 = 71;
        public int totel2 = 43;
        /// <summary>
        /// Incremented each time a block loop moves on to a further block.
        /// </summary>
        public int totel = 0;

        /// <summary>
        /// Maps a 4-bit DTMF code to its character: 0 to 9 give the digits, 10 to 13 give A to D,
        /// 14 gives * and 15 gives #. A code above 15 indexes past the end.
        /// </summary>
        private char[] TABLE_DTMF_WORD = new char[]{ '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                                                     'A', 'B', 'C', 'D', '*', '#' };
        /// <summary>
        /// Index into the list from SerialPort.GetPortNames for the port scan. It is static, so all
        /// instances share it, and handShake sets it to 0 each time it runs.
        /// </summary>
        private static int pIdx = 0;
        /// <summary>
        /// 32-byte block image for addresses 0x3C0 to 0x3DF. readInfo compares against it, and
        /// writeInfo uses it when JmpMode is not 0; writeInfo changes byte 3 of this instance field
        /// in place.
        /// </summary>
        private byte[] data03c0 = new byte[] { 0x05, 0x40, 0x0D, 0x01, 0x00, 0x44, 0x58, 0x4D, 
                                               0x00, 0x11, 0x11, 0x11, 0x00, 0x22, 0x22, 0x22,
                                               0x00, 0x33, 0x33, 0x33, 0x00, 0x44, 0x44, 0x44, 
                                               0x00, 0x55, 0x55, 0x55, 0x00, 0x66, 0x66, 0x66 };
        /// <summary>
        /// Static halves of the last-set time, eight ASCII bytes each. All instances share them and
        /// they persist between sessions, so readInfo keeps the previous half when a block starts
        /// with 0xFF.
        /// </summary>
        private static byte[] lastsettime1 = new byte[8];
        private static byte[] lastsettime2 = new byte[8];

        /// <summary>
        /// Lower-case hex digits indexed by nibble value, used by explainFreqMeasureCode(byte[]).
        /// </summary>
        char[] number_Table = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                                           'a', 'b', 'c', 'd', 'e', 'f' };

        /// <summary>
        /// Keeps the port and fixes the direction. For a read, decoded values go to a fresh
        /// bufForData and the caller's data is untouched. For a write, bufForData and appData are
        /// both the caller's object, and convertChnelData packs it into bufdata at once, so a
        /// malformed field throws from the constructor. The watchdog timer starts ticking here in
        /// either case.
        /// </summary>
        public WriFreq(MySerialPort sP, DataApplication data, WRIFREQ_DIR dir)
        {
            sp = sP;
            if (dir == WRIFREQ_DIR.DIR_READ)
            {
                appData = data;
                this.bufForData = new DataApplication();
                opDir = WRIFREQ_DIR.DIR_READ;
            }
            else
            {
                this.bufForData = data;
                appData = data;
                opDir = WRIFREQ_DIR.DIR_WRITE;
                // appData must be assigned before this call, because convertChnelData reads tones
                // and flags from appData while taking frequencies from its parameter; here both
                // are the same object.
                this.convertChnelData(this.eepAddr, this.appData);
            }
            TimerInit();
            LanguageTools.LoadSetting();
        }

        /// <summary>
        /// XORs buf[offset] through buf[len] inclusive, so len is the last index, not a count. For
        /// offset 1 and len 3 the result is buf[1] ^ buf[2] ^ buf[3]. COM_Pkt_Recv passes the
        /// checksum's own index, so a good frame gives 0; the bulk readers pass the index before it
        /// and compare the result with the next byte.
        /// </summary>
        private byte xorChecksum(byte[] buf, int offset, int len)
        {
            byte temp = buf[offset];
            for (int i = offset + 1; i < (len + 1); i++)
            {
                temp ^= buf[i];
            }
            return temp;
        }

        /// <summary>
        /// Writes each byte as two upper-case hex digits with no separator, so {0x24, 0x0B} gives
        /// "240B". A null array gives an empty string.
        /// </summary>
        internal static string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                System.Text.StringBuilder strB = new System.Text.StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// <summary>
        /// Runs the handshake in its first form (radioinfo1 = 1, checkkey arrays sent unchanged)
        /// and then transfers only the 0x3E0 to 0x3FF blocks, which hold the serial number and the
        /// embedded information. Any exception on the way, such as an over-long string or a port
        /// error, is caught and returned as ILLEGAL_DATA.
        /// </summary>
        public RESULT_STATE DoIt1()
        { 
            RESULT_STATE result = RESULT_STATE.SUCCESS;
            radioinfo1 = 1;
            flagTransmitting = true;
            try
            {
                result = handShake();
                if (result == RESULT_STATE.SUCCESS)
                {
                    if (this.opDir == WRIFREQ_DIR.DIR_READ)
                    {
                        // readInfo1 sets this same state again itself.
                        state = STATE.STATE_READ1;
                        if (readInfo1()==true)
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        return RESULT_STATE.FAIL;
                    }
                    else
                    {
                        // writeInfo1 does not set its starting state, so STATE_WRITE1 must be set
                        // here before the call.
                        state = STATE.STATE_WRITE1;
                        if (writeInfo1() == true)
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        return RESULT_STATE.FAIL;

                    }
                }
                else
                {
                    // handShake's failure code, such as ILLEAGE_PWD or ILLEAGE_HANDSHAKE, is
                    // passed through unchanged.
                    return result;
                }
            }
            catch
            {
                // Exceptions from the port, from parsing and from arrays overrun by long strings
                // all arrive here.
                return RESULT_STATE.ILLEGAL_DATA;
            }
        }
        /// <summary>
        /// Runs the password handshake (radioinfo1 = 2) and then the full image transfer through
        /// newReadInfo or newWriteInfo. Both start from the current eepAddr field, which is 960
        /// (0x3C0) on a new instance and is not reset here. Exceptions are caught and returned as
        /// ILLEGAL_DATA.
        /// </summary>
        public RESULT_STATE DoIt()
        {
            RESULT_STATE result = RESULT_STATE.SUCCESS;
            radioinfo1 = 2;
            flagTransmitting = true;
            try
            {
                result = handShake();
                if (result == RESULT_STATE.SUCCESS)
                {
                    if (this.opDir == WRIFREQ_DIR.DIR_READ)
                    {
                        // newReadInfo takes its first step from this state and does not set one
                        // itself.
                        state = STATE.STATE_TYPE1_READ1;
                        if (newReadInfo() == true)
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        return RESULT_STATE.FAIL;
                    }
                    else
                    {
                        state = STATE.STATE_WRITE1;
                        if (newWriteInfo() == true)
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        return RESULT_STATE.FAIL;

                    }
                }
                else
                {
                    return result;
                }
            }
            catch
            {
                return RESULT_STATE.ILLEGAL_DATA;
            }
        }

        /// <summary>
        /// Feeds one received byte into a frame parser whose position is kept in ComPktState, so a
        /// polling loop can assemble a frame one byte per pass. Bytes before a 0x24 are dropped.
        /// After the length and command bytes it stores COM_Buffer[1] - 2 payload bytes and then
        /// the checksum, and a good frame raises COM_Buf_State.
        /// </summary>
        private void COM_Pkt_Recv(byte com_data)
        {
            switch (ComPktState)
            {
                case COM_PKT_STATE.PKT_STATE_SYNC:
                    // Any byte other than the 0x24 start byte is discarded while waiting to
                    // synchronise.
                    if (com_data == '$')
                    {
                        COM_Buffer[0] = com_data;
                        ComPktState = COM_PKT_STATE.PKT_STATE_LENGTH;
                    }
                    break;
                case COM_PKT_STATE.PKT_STATE_LENGTH:
                    if (com_data < MAX_COM_BUF_LEN)
                    {
                        COM_Buffer[1] = com_data;
                        ComPktState = COM_PKT_STATE.PKT_STATE_CMD;
                    }
                    else
                    {
                        ComPktState = COM_PKT_STATE.PKT_STATE_SYNC;
                    }
                    break;
                // The command byte resets the payload counter, so a new frame fills from
                // COM_Buffer[3] onward.
                case COM_PKT_STATE.PKT_STATE_CMD:
                    COM_Buffer[2] = com_data;
                    ComPktState = COM_PKT_STATE.PKT_STATE_DATA;
                    COM_Buf_Index = 0;
                    break;

                case COM_PKT_STATE.PKT_STATE_DATA:
                    COM_Buffer[3 + COM_Buf_Index] = com_data;
                    COM_Buf_Index++;
                    // The length counts the command byte, the payload and the checksum, so the
                    // payload is two bytes shorter. For a length of 11, nine payload bytes land in
                    // COM_Buffer[3..11] and the checksum in COM_Buffer[12]. A length below 3 still
                    // stores one payload byte, because the test runs after the first increment.
                    if (COM_Buf_Index >= (COM_Buffer[1] - 2))
                    {
                        ComPktState = COM_PKT_STATE.PKT_STATE_CHKSUM;
                    }
                    break;
                case COM_PKT_STATE.PKT_STATE_CHKSUM:
                    COM_Buffer[3 + COM_Buf_Index] = com_data;
                    // The XOR over the payload plus its checksum byte is 0 exactly when the
                    // checksum matches. Either way parsing starts over at SYNC, so a frame with a
                    // bad checksum is dropped.
                    if (xorChecksum(COM_Buffer, 3, (3 + COM_Buf_Index)) == 0)
                    {
                        COM_Buf_State = 1;
                    }
                    ComPktState = COM_PKT_STATE.PKT_STATE_SYNC;
                    break;
            }
        }
        /// <summary>
        /// Returns 0 when the first length bytes of both arrays are equal and 1 otherwise; it
        /// reports no ordering. Both arrays must hold at least length bytes.
        /// </summary>
        public int StrCmp(byte[] data1, byte[] data2, int length)
        {
            int i;
            for (i = 0; i < length; i++)
            {
                if (data1[i] != data2[i])
                {
                    break;
                }
            }
            if (i == length)
                return 0;
            return 1;
        }
        //****************************************************
        //程序标识符：handShake()
        //功能描述：与电台进行信息交互
        //返 回 值：RESULT_STATE=
        //          {SUCCESS           成功
        //           ILLEAGE_MODEL     机型不符
        //           ILLEAGE_PWD       错误的机型密码
        //           ILLEAGE_FREDBAND  频段不符
        //           ILLEAGE_HANDSHAKE 失败
        //****************************************************

        private RESULT_STATE handShake()
        {
            // Each handshake restarts the port scan at index 0 and the watchdog count at 3, and
            // clears flagRetry, which the watchdog leaves set when it runs down before the session.
            timesForRetry = 3;
            flagRetry = false;

            // Timer_Elapsed advances pIdx before using it, so the first port the scan switches to
            // is the second name in the list.
            pIdx = 0;

            state = STATE.STATE_HANDSHAKE1;
            // Each pass performs at most one step of the state machine. While flagRetry is set the
            // pass does nothing; Timer_Elapsed clears it again on the same tick unless the count
            // has run out. The loop ends when the watchdog clears flagTransmitting, and control
            // falls through to ILLEAGE_HANDSHAKE below.
            while (flagTransmitting)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        //启动握手
                        case STATE.STATE_HANDSHAKE1:
                            // sppd and times are reset for each new request, so a previous frame's
                            // half-read state does not carry over.
                            sppd = false;
                            times = 1;
                            timer.Start();
                            Composition_Package(handshake);
                            // Sends the 12-byte handshake plus its checksum, 13 bytes in all. The
                            // 200 ms pause below gives the reply time to start arriving before
                            // polling begins.
                            sp.Write(send_data_package, 0, (handshake.Length + 1));
                            state = STATE.STATE_HANDSHAKE2;
                            flagRetry = false;
                            System.Threading.Thread.Sleep(200);
                            break;
                        case STATE.STATE_HANDSHAKE2:
                            // Reads at most one byte per pass without sleeping, so this state
                            // spins on the port until COM_Pkt_Recv completes a frame.
                            if (sp.IsOpen && sp.BytesToRead > 0)
                            {
                                sp.Read(tmp_com_buffer, 0, 1);
                                COM_Pkt_Recv(tmp_com_buffer[0]);
                            }
                            // COM_Buf_State is cleared before COM_Buffer is examined, so the next
                            // complete frame is noticed afresh.
                            if (COM_Buf_State != 0)
                            {
                                COM_Buf_State = 0;
                                // Compares 12 bytes (handshake[1] + 2 - 1 = 11 + 1) with the
                                // request as it was framed. A frame equal to the request is its
                                // echo and is passed over without any change.
                                if (StrCmp(COM_Buffer, handshake, handshake[1] + 2 - 1) != 0)
                                {
                                    // A frame that differs but carries the request's seven bytes
                                    // at 4 to 10 is also passed over, with single_comport set and
                                    // times moved to 2. Any other frame is taken as the radio's
                                    // reply.
                                    if (COM_Buffer[4] == 0x43 && COM_Buffer[5] == 0x4F && COM_Buffer[6] == 0x4E &&
                                        COM_Buffer[7] == 0x4E && COM_Buffer[8] == 0x45 && COM_Buffer[9] == 0x43 && COM_Buffer[10] == 0x54)
                                    {
                                        times = 2;
                                        single_comport = true;
                                        sppd = false;
                                    }
                                    else
                                    {
                                        single_comport = false;
                                        // COM_Buffer now holds the reply, which the next two
                                        // states read for the model, the version and the band.
                                        state = STATE.STATE_HANDSHAKE3;
                                    }

                                }
                            }
                            break;

                        //发送并接收握手指令
                        case STATE.STATE_HANDSHAKE3:
                            // Checks the model text at the start of the reply payload, from
                            // COM_Buffer[3] onward, against two expected strings, modelString and
                            // modelString1.
                            int result = 0;
                            String modelString = "M10-99";
                            String modelString1 = "BELNOTEC-M10";
                            int model = bufForData.dataRadioInfo.Model;
                            byte[] modelbyte = System.Text.Encoding.ASCII.GetBytes(modelString);
                            byte[] modelbyte1 = System.Text.Encoding.ASCII.GetBytes(modelString1);
                            int modelLength = modelbyte.Length;
                            int modelLength1 = modelbyte1.Length;

                        // Reading: a reply starting with modelString gives model 0, one starting
                        // with modelString1 gives 1, and any other reply returns ILLEAGE_MODEL.
                        // The model found is stored in bufForData.
                        if (this.opDir == WRIFREQ_DIR.DIR_READ)
                            {
                                if (result == 0)
                                {
                                    // result becomes 1 at the first byte that differs. model is
                                    // set to 0 only while the bytes match.
                                    for (int t = 1; t < 1 + modelLength; t++)
                                    {
                                        if (modelbyte[t - 1] != COM_Buffer[2 + t])
                                        {
                                            result += 1;
                                            break;
                                        }
                                        else
                                        {
                                            model = 0;
                                        }
                                    }
                                }
                                if (result == 1)
                                {
                                    for (int t = (1); t < (1 + modelLength1); t++)
                                    {
                                        if (modelbyte1[t - 1] != COM_Buffer[2 + t])
                                        {
                                            return RESULT_STATE.ILLEAGE_MODEL;
                                        }
                                        else
                                        {
                                            model = 1;
                                        }
                                    }
                                }
                                this.bufForData.dataRadioInfo.Model = model;
                                state = STATE.STATE_HANDSHAKE4;
                            }
                            else if (this.opDir == WRIFREQ_DIR.DIR_WRITE)
                            {
                                    // Writing: model comes from the project. A model-0 project
                                    // accepts a reply starting with either string, because a
                                    // mismatch with the first moves model to 1 and the second
                                    // string is then checked. Model 1 accepts only modelString1,
                                    // and other model values skip both checks. A failed check
                                    // clears flagTransmitting before returning.
                                    if (model == 0)
                                    {
                                        for (int t = 1; t < 1 + modelLength; t++)
                                        {
                                            if (modelbyte[t - 1] != COM_Buffer[2 + t])
                                            {
                                                model += 1;
                                                break;
                                            }
                                        }
                                    }
                                    if (model == 1)
                                    {
                                        for (int t = 1; t < (1 + modelLength1); t++)
                                        {
                                            if (modelbyte1[t - 1] != COM_Buffer[2 + t])
                                            {
                                                this.flagTransmitting = false;
                                                return RESULT_STATE.ILLEAGE_MODEL;
                                            }
                                        }
                                    }
                                    state = STATE.STATE_HANDSHAKE4;
                            }

                            break;

                            case STATE.STATE_HANDSHAKE4:
                            // After a 100 ms pause, the version is taken from COM_Buffer[11..15]
                            // into ver[0..4]. ver[5] stays 0, so explainRadioVersion keeps at most
                            // five characters.
                            System.Threading.Thread.Sleep(100);

                            sppd = false;
                            times = 1;
                            System.Text.ASCIIEncoding asc = new System.Text.ASCIIEncoding();
                            byte[] ver = new byte[6];
                            for (int i = versionIdx; i < versionIdx + version_count; i++)
                            {
                                ver[i - versionIdx] = COM_Buffer[newVersionIdx++];
                            }
                            this.explainRadioVersion(ver);

                            // DoIt1 sends the checkkey arrays as they stand. In the write
                            // direction, setRadioInfo2 first compares the band byte and may set
                            // FreqBand.
                            if (radioinfo1 == 1)
                            {
                                if (this.opDir == WRIFREQ_DIR.DIR_READ)
                                {
                                    Composition_Package(checkkey_read);
                                    sp.Write(send_data_package, 0, checkkey_read.Length + 1);
                                }
                                else
                                {
                                    this.setRadioInfo2(COM_Buffer, this.appData.dataRadioInfo);
                                    Composition_Package(checkkey_write);
                                    sp.Write(send_data_package, 0, checkkey_write.Length + 1);
                                }
                            }
                            else
                            {
                                // DoIt takes the operator password from
                                // FormSystemInfo.systemInfoDat.OptPwd as ASCII bytes.
                                byte[] pwd = asc.GetBytes(FormSystemInfo.systemInfoDat.OptPwd);
                                if (this.opDir == WRIFREQ_DIR.DIR_READ)
                                {
                                    // Reading stores the reply's band byte in bufForData before
                                    // sending the password.
                                    this.explainFreqBand(COM_Buffer);
                                    // The password fills checkkey bytes 4 onward, and the rest of
                                    // the six-byte field is zeroed. A four-byte password takes
                                    // bytes 4 to 7 and leaves 0 in bytes 8 and 9. More than six
                                    // bytes runs past the end of the array, and DoIt reports the
                                    // exception as ILLEGAL_DATA.
                                    for (int k = 0; k < pwd.Length; k++)
                                    {
                                        checkkey_read[k + 4] = pwd[k];
                                    }
                                    for (int k = 0; k < 6 - pwd.Length; k++)
                                    {
                                        checkkey_read[pwd.Length + k + 4] = 0;
                                    }
                                    Composition_Package(checkkey_read);
                                    sp.Write(send_data_package, 0, checkkey_read.Length + 1);
                                }
                                else
                                {
                                    // Writing refuses a radio whose band byte differs from the
                                    // project's band, before any password is sent.
                                    this.setRadioInfo2(COM_Buffer, this.appData.dataRadioInfo);
                                    if (this.FreqBand == 1)
                                    {
                                        return RESULT_STATE.ILLEAGE_FREDBAND;
                                    }
                                    for (int k = 0; k < pwd.Length; k++)
                                    {
                                        checkkey_write[k + 4] = pwd[k];
                                    }
                                    for (int k = 0; k < 6 - pwd.Length; k++)
                                    {
                                        checkkey_write[pwd.Length + k + 4] = 0;
                                    }
                                    Composition_Package(checkkey_write);
                                    sp.Write(send_data_package, 0, checkkey_write.Length + 1);
                                }
                            }


                            // The watchdog count is reset, so the password reply gets a fresh 800
                            // to 1200 ms.
                            state = STATE.STATE_HANDSHAKE5;
                            timesForRetry = 3;
                            flagRetry = false;
                            System.Threading.Thread.Sleep(100);
                            break;

                        case STATE.STATE_HANDSHAKE5:
                            // Like STATE_HANDSHAKE2, this state spins one byte per pass until
                            // COM_Pkt_Recv completes a frame.
                            if (sp.IsOpen && sp.BytesToRead > 0)
                            {
                                sp.Read(tmp_com_buffer, 0, 1);
                                COM_Pkt_Recv(tmp_com_buffer[0]);
                            }
                            if (COM_Buf_State != 0)
                            {
                                COM_Buf_State = 0;
                                if (this.opDir == WRIFREQ_DIR.DIR_READ)
                                {
                                    // A frame equal to the password request is its echo. It marks
                                    // the line as echoing, and the state keeps waiting for the
                                    // real reply.
                                    if (StrCmp(COM_Buffer, checkkey_read, checkkey_read[1] + 2 - 1) == 0)
                                    {
                                        single_comport = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (StrCmp(COM_Buffer, checkkey_write, checkkey_write[1] + 2 - 1) == 0)
                                    {
                                        single_comport = true;
                                        break;
                                    }
                                }
                                // The reply's first payload byte decides. ACK finishes the
                                // handshake with SUCCESS; anything else is treated as a wrong
                                // password and stops the session.
                                if (COM_Buffer[3] == COM_ACK)
                                {
                                    timesForRetry = 3;
                                    flagRetry = false;
                                    return RESULT_STATE.SUCCESS;
                                }
                                else
                                {
                                    flagTransmitting = false;
                                    return RESULT_STATE.ILLEAGE_PWD;
                                }
                            }
                            break;
                    }
                }
            }

            // Reached only after the watchdog ended the loop: every port name was tried in
            // STATE_HANDSHAKE2, or no reply came in time in a later state.
            return RESULT_STATE.ILLEAGE_HANDSHAKE;

        }
        //****************************************************
        //程序标识符：readInfo1() 
        //功能描述：读取电台信息
        //返 回 值：true   成功
        //          false            失败
        //****************************************************
        private bool readInfo1()
        {
            //定义并创建读写频数据的临时变量
            Byte[] tmpData1 = new Byte[8];
            Byte[] tmpData2 = new Byte[8];

            // Reads the four 8-byte blocks at 0x3E0, 0x3E8, 0x3F0 and 0x3F8. The first two form
            // the serial number and the last two the embedded information, each pair decoded when
            // its second block arrives. Then the end request is sent, and its ACK decides the
            // result.
            eepAddr = 0x3E0;
            // The address goes into read_cmd bytes 4 and 5, high byte first, so 0x3E0 gives 0x03
            // and 0xE0.
            read_cmd[4] = (byte)(eepAddr >> 8);
            read_cmd[5] = (byte)(eepAddr);
            state = STATE.STATE_READ1;
            while (flagTransmitting)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        // 读取数据
                        case STATE.STATE_READ1:
                            // Sends the read request for eepAddr and resets the watchdog.
                            // STATE_READ2 collects the reply.
                            sppd = false;
                            times = 1;
                            Composition_Package(read_cmd);
                            sp.Write(send_data_package, 0, (read_cmd.Length + 1));
                            state = STATE.STATE_READ2;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;

                        // 数据存储
                        case STATE.STATE_READ2:
                            // The 40 ms sleep paces the polling. A byte other than 0x24 is dropped
                            // and the pass ends, so stray bytes before a frame are skipped one per
                            // pass.
                            System.Threading.Thread.Sleep(40);
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                            
                            // A frame read in this branch, the echo of the request on an echoing
                            // line, is discarded without a checksum test. Data is checked and
                            // stored only in the branch below, which takes the frame after the
                            // echo, or every frame when single_comport is false.
                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    // A frame whose checksum fails is not stored, and eepAddr does
                                    // not move.
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        // 0x3E0 and 0x3F0 fill tmpData1; 0x3E8 and 0x3F8 fill
                                        // tmpData2 and then decode the pair. The blocks must
                                        // therefore arrive in address order.
                                        if (eepAddr >= 0x3E0 && eepAddr <= 0x3F8)
                                        {
                                            if (eepAddr == 0x3E0)
                                            {
                                                for (int i = 0; i < data_count; i++)
                                                {
                                                    tmpData1[i] = bufForReceiveData[i + dataIdx];
                                                }
                                            }
                                            if (eepAddr == 0x3E8)
                                            {
                                                for (int i = 0; i < data_count; i++)
                                                {
                                                    tmpData2[i] = bufForReceiveData[i + dataIdx];
                                                }
                                                this.explainRadioInfo(tmpData1, tmpData2);
                                            }
                                            if (eepAddr == 0x3F0)
                                            {
                                                for (int i = 0; i < data_count; i++)
                                                {
                                                    tmpData1[i] = bufForReceiveData[i + dataIdx];
                                                }
                                            }
                                            if (eepAddr == 0x3F8)
                                            {
                                                for (int i = 0; i < data_count; i++)
                                                {
                                                    tmpData2[i] = bufForReceiveData[i + dataIdx];
                                                }
                                                this.explainInsertData(tmpData1, tmpData2);
                                            }
                                        }
                                        // Moves on 8 bytes at a time until 0x3F8 has been stored,
                                        // then asks for the end of the session. totel is advanced
                                        // three times in all.
                                        if (eepAddr < 0x3F8)
                                        {
                                            eepAddr += 8;
                                            read_cmd[4] = (byte)(eepAddr >> 8);
                                            read_cmd[5] = (byte)(eepAddr);
                                            state = STATE.STATE_READ1;
                                            totel++;
                                        }
                                        else
                                        {
                                            state = STATE.STATE_READ3;
                                        }
                                        timesForRetry = 3;
                                        flagRetry = false;
                                    }
                                }
                            }
                            break;

                        //发送结束指令
                        case STATE.STATE_READ3:
                            // Sends the end-of-read request after a 10 ms pause.
                            System.Threading.Thread.Sleep(10);
                            sppd = false;
                            times = 1;
                            Composition_Package(read_finish_cmd);
                            sp.Write(send_data_package, 0, read_finish_cmd.Length + 1);
                            state = STATE.STATE_READ4;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;

                        //接收结束指令并判断是否成功 
                        case STATE.STATE_READ4:
                            System.Threading.Thread.Sleep(10);
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }

                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        // The end reply's first payload byte decides success. On
                                        // ACK the session is closed by clearing flagTransmitting.
                                        if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                        {
                                            flagTransmitting = false;
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            break;

                    }
                }
                else
                {
                    // A watchdog tick costs one pass and is cleared here, so polling resumes. Only
                    // the tick that empties the count stops the loop, by clearing
                    // flagTransmitting.
                    flagRetry = false;
                }

            }
            // Reached when the watchdog stopped the session before the end reply arrived.
            return false;
        }

        /// <summary>
        /// Reads 8-byte blocks from the current eepAddr and decodes each one as it arrives:
        /// channels below 0x100, system data from 0x200 to 0x2F8, and the 0x3C0 to 0x3D8 block for
        /// JmpMode. After each block the address moves on by 8, jumping from 0x100 to 0x200 and
        /// from 0x300 to 0x3C0, and the walk ends after 0x3D8. From address 0 that is 32 + 32 + 4 =
        /// 68 blocks. The end reply is parsed through COM_Pkt_Recv.
        /// </summary>
        private bool readInfo()
        {
            //定义并创建读写频数据的临时变量

            Byte[] tmpData1 = new Byte[8];
            Byte[] tmpData2 = new Byte[8];
            // code gathers the four blocks from 0x3C0 to 0x3D8. codebyte gathers the 24 blocks
            // from 0x238 to 0x2F0, 192 bytes.
            Byte[] code = new Byte[32];
            Byte[] codebyte = new Byte[192];
            int codeIdx = 0;

            state = STATE.STATE_READ1;
            while (flagTransmitting)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        // 读取数据
                        case STATE.STATE_READ1:
                            sppd = false;
                            times = 1;
                            Composition_Package(read_cmd);
                            sp.Write(send_data_package, 0, (read_cmd.Length + 1));
                            state = STATE.STATE_READ2;
                            timesForRetry = 3;
                            flagRetry = false;
                            // This request step also restarts the timer and waits 200 ms before
                            // polling.
                            timer.Start();
                            System.Threading.Thread.Sleep(200);
                            break;

                        // 数据存储
                        case STATE.STATE_READ2:
                            System.Threading.Thread.Sleep(40);
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {

                                        // Each channel takes 16 bytes: frequencies in the block
                                        // where bit 3 of the address is clear, settings in the
                                        // block where it is set. When the walk starts at 0, 0x010
                                        // holds channel 1's frequencies and 0x018 its settings.
                                        // numOfChannel moves on only after the settings block.
                                        if (eepAddr < 0x100)//通道数据
                                        {
                                            for (int k = 0; k < data_count; k++)
                                            {
                                                tmpData1[k] = bufForReceiveData[k + dataIdx];
                                            }

                                            if ((eepAddr & 0x08) == 0x08)
                                            {
                                                this.getChannelCFG_HexToStr(numOfChannel++, tmpData1);

                                            }
                                            else
                                            {
                                                // A frequency block whose first byte is 0xFF is an
                                                // empty slot and is not decoded.
                                                if (tmpData1[0] != 0xFF)
                                                    this.getFreqImf_HexToStr(numOfChannel, tmpData1);

                                            }
                                        }

                                        else if (eepAddr >= 0x200 && eepAddr <= 0x2f0)
                                        {
                                            for (int k = 0; k < data_count; k++)
                                            {
                                                tmpData1[k] = bufForReceiveData[k + dataIdx];
                                            }
                                            if (eepAddr == 0x200)
                                            {

                                                this.explainProgramPwd(tmpData1);

                                                // After the password block is decoded, a radio still
                                                // recorded as model 0 whose Pd value is not 0 is
                                                // recorded as model 2.
                                                if (this.bufForData.dataSysInfor.Pd != 0 && this.bufForData.dataRadioInfo.Model == 0x00)
                                                {
                                                    this.bufForData.dataRadioInfo.Model = 2;
                                                }

                                            }
                                            else if (eepAddr == 0x208)
                                            {
                                                // Blocks starting with 0xFF are not decoded, so
                                                // bufForData keeps the values it already had.
                                                if (tmpData1[0] != 0xff)
                                                    this.explainSystemData1(tmpData1);

                                            }
                                            else if (eepAddr == 0x210)
                                            {
                                                if (tmpData1[0] != 0xff)
                                                    this.explainSystemData2(tmpData1);

                                            }
                                            else if (eepAddr == 0x218)
                                            {
                                                if (tmpData1[0] != 0xff)
                                                    this.explainSystemData3(tmpData1);

                                            }
                                            else if (eepAddr == 0x220)
                                            {
                                                if (tmpData1[0] != 0xff)
                                                    this.explainSystemData4(tmpData1);

                                            }
                                            else if (eepAddr == 0x228)
                                            {
                                                // A block starting with 0xFF keeps the previous
                                                // static half, which may come from an earlier
                                                // session. Last_set_time is rebuilt from both
                                                // halves, 8 characters each.
                                                if (tmpData1[0] != 0xff)
                                                {
                                                    lastsettime1 = tmpData1;

                                                }
                                                this.bufForData.dataSysInfor.Last_set_time = explainLastSetTime1(lastsettime1);

                                            }
                                            else if (eepAddr == 0x230)
                                            {
                                                if (tmpData1[0] != 0xff)
                                                {
                                                    lastsettime2 = tmpData1;

                                                }
                                                this.bufForData.dataSysInfor.Last_set_time +=
                                                    explainLastSetTime1(lastsettime2);

                                            }
                                            else if (eepAddr >= 0x238 && eepAddr <= 0x2f0)
                                            {
                                                // Collects 8 bytes per block into codebyte; at 0x2F0
                                                // all 192 bytes are present and are decoded. The
                                                // channel blocks come earlier in the walk, so each
                                                // channel's Test_Code_Type is already known when
                                                // explainFreqMeasureCode uses it.
                                                for (int kk = 0; kk < 8; kk++)
                                                {
                                                    codebyte[codeIdx++] = tmpData1[kk];
                                                }
                                                if (eepAddr == 0x2f0)
                                                {
                                                    this.explainFreqMeasureCode(codebyte,
                                                        this.bufForData.dataSysInfor);
                                                }
                                            }

                                        }
                                        else if (eepAddr >= 0x2f0 && eepAddr <= 0x400)
                                        {
                                            // The four blocks are gathered into code[0..31] in
                                            // address order. The JmpMode decision waits for the
                                            // last one, at 0x3D8.
                                            if (eepAddr == 0x3c0)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    code[k] = bufForReceiveData[k + dataIdx];
                                                }

                                            }
                                            if (eepAddr == 0x3c8)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    code[8 + k] = bufForReceiveData[k + dataIdx];
                                                }

                                            }
                                            if (eepAddr == 0x3d0)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    code[16 + k] = bufForReceiveData[k + dataIdx];
                                                }

                                            }
                                            if (eepAddr == 0x3d8)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    code[24 + k] = bufForReceiveData[k + dataIdx];
                                                }
                                                if (code == DataApplication.data03c0)
                                                {
                                                    this.bufForData.dataSysInfor.JmpMode = 0;
                                                }
                                                else
                                                {
                                                    // code[3] minus 176 gives a candidate mode offset.
                                                    // For code[3] = 178, dw is 2, code[3] is set back to
                                                    // 176 and JmpMode becomes 3, which stands only if
                                                    // all 32 bytes then equal the data03c0 field. An
                                                    // offset outside 0 to 8, or any differing byte,
                                                    // gives JmpMode 0.
                                                    int dw = code[3] - 176;
                                                    if (dw >= 0 && dw < 9)
                                                    {
                                                        code[3] = (byte)(code[3] - dw);
                                                        this.bufForData.dataSysInfor.JmpMode = (dw + 1);
                                                        for (int kk = 0; kk < data03c0.Length; kk++)
                                                        {
                                                            if (code[kk] != data03c0[kk])
                                                            {
                                                                this.bufForData.dataSysInfor.JmpMode = 0;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        this.bufForData.dataSysInfor.JmpMode = 0;
                                                    }
                                                }

                                            }

                                            if (eepAddr == 0x3E0)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    tmpData1[k] = bufForReceiveData[k + dataIdx];
                                                }
                                            }
                                            if (eepAddr == 0x3E8)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    tmpData2[k] = bufForReceiveData[k + dataIdx];
                                                }
                                                this.explainRadioInfo(tmpData1, tmpData2);
                                            }
                                            if (eepAddr == 0x3F0)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    tmpData1[k] = bufForReceiveData[k + dataIdx];
                                                }
                                            }
                                            if (eepAddr == 0x3F8)
                                            {
                                                for (int k = 0; k < data_count; k++)
                                                {
                                                    tmpData2[k] = bufForReceiveData[k + dataIdx];
                                                }
                                                this.explainInsertData(tmpData1, tmpData2);
                                            }

                                        }

                                        // Adds 8 and skips the gaps: after 0x0F8 the next address,
                                        // 0x100, becomes 0x200, and after 0x2F8 the next address,
                                        // 0x300, becomes 0x3C0.
                                        if (eepAddr < 0x3D8)
                                        {
                                            eepAddr += 8;
                                            if (eepAddr == 0x100)
                                            {
                                                eepAddr = 0x200;
                                            }
                                            if (eepAddr == 0x300)
                                            {
                                                eepAddr = 0x3C0;
                                            }


                                            read_cmd[4] = (byte)(eepAddr >> 8);
                                            read_cmd[5] = (byte)(eepAddr);
                                            state = STATE.STATE_READ1;
                                            totel++;
                                        }
                                        else
                                        {
                                            state = STATE.STATE_READ3;
                                        }
                                        timesForRetry = 3;
                                        flagRetry = false;
                                    }
                                }
                            }
                            break;

                        //发送结束指令
                        case STATE.STATE_READ3:
                            System.Threading.Thread.Sleep(10);
                            sppd = false;
                            times = 1;
                            Composition_Package(read_finish_cmd);
                            sp.Write(send_data_package, 0, read_finish_cmd.Length + 1);
                            state = STATE.STATE_READ4;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;

                        //接收结束指令并判断是否成功
                        case STATE.STATE_READ4:
                            // The end reply is parsed through COM_Pkt_Recv one byte per pass, and
                            // its first payload byte, COM_Buffer[3], decides success.
                            if (sp.IsOpen && sp.BytesToRead > 0)
                            {
                                sp.Read(tmp_com_buffer, 0, 1);
                                COM_Pkt_Recv(tmp_com_buffer[0]);
                            }

                            if (COM_Buf_State != 0) 
                            {
                                COM_Buf_State = 0;
                                if (COM_Buffer[3] == COM_ACK)
                                {
                                    flagTransmitting = false;
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            break;

                    }
                }
                else
                {
                    flagRetry = false;
                }

            }
            return false;
        }

        /// <summary>
        /// Writes the serial number and the embedded information as four 8-byte blocks from 0x3E0
        /// to 0x3F8, waiting for an ACK after each one, then sends the end request and waits for
        /// its ACK. The caller must set state to STATE_WRITE1 first. Both strings are packed before
        /// the loop, so one longer than its field (12 or 16 bytes) throws there, and DoIt1 reports
        /// ILLEGAL_DATA.
        /// </summary>
        private bool writeInfo1()
        {
            //定义并创建读写频数据的临时变量
            eepAddr = 0x3E0;

            byte[] strBuf = setInsertData(this.appData.dataRadioInfo);
            byte[] strBuf1 = setRadioInfo1(this.appData.dataRadioInfo);

            while (flagTransmitting)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            System.Threading.Thread.Sleep(40);
                            sppd = false;
                            times = 1;
                            if (eepAddr >= 0x3E0 && eepAddr <= 0x3F8)
                            {
                                switch (eepAddr)
                                {
                                    // 0x3E0 takes serial bytes 0 to 7, and 0x3E8 takes bytes 8 to
                                    // 11 followed by four 0x55 bytes. 0x3F0 and 0x3F8 take the two
                                    // halves of the embedded information.
                                    case 0x3E0:
                                        for (int i = 7; i < dat2.Length; i++)
                                        {
                                            dat2[i] = strBuf1[i - 7];
                                        }
                                        break;
                                    case 0x3E8:
                                        for (int i = 7; i < (4 + 7); i++)
                                        {
                                            dat2[i] = strBuf1[(8 + i - 7)];
                                        }
                                        dat2[11] = 0x55;
                                        dat2[12] = 0x55;
                                        dat2[13] = 0x55;
                                        dat2[14] = 0x55;
                                        break;
                                    case 0x3F0:
                                        for (int i = 7; i < dat2.Length; i++)
                                        {
                                            dat2[i] = strBuf[i - 7];
                                        }
                                        break;
                                    case 0x3F8:
                                        for (int i = 7; i < dat2.Length; i++)
                                        {
                                            dat2[i] = strBuf[8 + i - 7];
                                        }
                                        break;
                                }
                            }

                            // Composition_Package recomputes the length byte and the checksum, so
                            // only the address and the data need setting here.
                            dat2[4] = (byte)(eepAddr >> 8);
                            dat2[5] = (byte)(eepAddr);
                            Composition_Package(dat2);
                            sp.Write(send_data_package, 0, (dat2.Length + 1));

                            state = STATE.STATE_WRITE2;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        // Waits for the reply the same way readInfo1 does, skipping one echoed
                        // frame when single_comport is set.
                        case STATE.STATE_WRITE2:
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }

                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        // Only an ACK with a good checksum moves the write on. Any
                                        // other reply leaves the state unchanged until the
                                        // watchdog count runs out.
                                        if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                        {
                                            if (eepAddr < 0x3f8)
                                            {
                                                eepAddr += 8;
                                                totel++;
                                                // dat2 is reset from dat1, so the next block starts
                                                // with 0xFF data.
                                                for (int i = 0; i < dat1.Length; i++)
                                                {
                                                    dat2[i] = dat1[i];
                                                }
                                                state = STATE.STATE_WRITE1; 
                                            }
                                            else
                                            {
                                                state = STATE.STATE_WRITE3;
                                            }
                                            timesForRetry = 2;
                                            flagRetry = false;
                                        }
                                    }
                                }
                            }
                            break;
                        case STATE.STATE_WRITE3:
                            System.Threading.Thread.Sleep(10);
                            // From its starting value of 96, progressV reaches 98 on the first
                            // pass, and the second pass sends the end request. Each pass sleeps 10
                            // ms.
                            if (progressV < 98)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE3;
                            }
                            else
                            {
                                sppd = false;
                                times = 1;
                                Composition_Package(write_finish_cmd);
                                sp.Write(send_data_package, 0, write_finish_cmd.Length + 1);
                                state = STATE.STATE_WRITE4;
                            }
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE4:
                            // progressV goes from 98 to 100 in one pass, and later passes wait for
                            // the end reply. On ACK, true is returned with state left at
                            // STATE_HANDSHAKE1.
                            if (progressV < 100)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE4;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(10);
                                if (sp.IsOpen && sppd == false)
                                {
                                    if ((sp.BytesToRead >= 1))
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        if (bufForReceiveData[0] == 0x24)
                                        {
                                            sp.Read(bufForReceiveData, 0, 1);
                                            packetPageLen = bufForReceiveData[0];
                                            sppd = true;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }

                                if (single_comport == true && times == 1)
                                {
                                    if (sp.BytesToRead >= packetPageLen)
                                    {
                                        sp.Read(bufForReceiveData, 0, packetPageLen);
                                        times = 2;
                                        sppd = false;
                                    }
                                }
                                else if (single_comport == false || times == 2)
                                {
                                    if (sp.BytesToRead >= packetPageLen)
                                    {
                                        sp.Read(bufForReceiveData, 0, packetPageLen);
                                        pkt_count = packetPageLen - (type_count + 1);
                                        chkIdx = type_count + pkt_count;
                                        byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                        if (checkSum == bufForReceiveData[chkIdx])
                                        {
                                            if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                            {
                                                state = STATE.STATE_HANDSHAKE1;
                                                return true;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                    }
                }
                else
                {
                    flagRetry = false;
                }

            }
            return false;
        }

        /// <summary>
        /// Writes 8-byte blocks from the current eepAddr, in the order readInfo reads them,
        /// building each block in dat2 from appData. The blocks are channels below 0x100; system
        /// data, last-set time and detection codes from 0x200 to 0x2F0; and the 0x3C0 to 0x3D8
        /// block chosen by JmpMode. Each block waits for an ACK parsed by COM_Pkt_Recv before the
        /// address moves on. The caller must set state to STATE_WRITE1.
        /// </summary>
        private bool writeInfo()
        {
            //定义并创建读写频数据的临时变量
            int dex = 0;
            byte[] code = new byte[192];
            // Packs the 16 detection codes into 192 bytes up front. The blocks from 0x238 to 0x2F0
            // then take 8 bytes each through dex.
            loadDetectcode(appData.dataSysInfor, code);

            while (flagTransmitting)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            System.Threading.Thread.Sleep(40);
                            sppd = false;
                            times = 1;
                            if (eepAddr >= 0 && eepAddr < 0x100)
                            {
                                if ((eepAddr & 0x08) == 0x08)
                                {
                                    // Settings block: the two tone codes, high byte first, then
                                    // the flag bytes. Each value must fit its bit width, as
                                    // Test_Code_Type does in bits 3 and 2; a larger value spills
                                    // into the neighbouring bits. Cepstrum has no term here, so
                                    // bit 7 of dat2[12] is written as 0.
                                    byte[] ctss_contents = caculateSubAudio(appData.dataChannelInfor[this.numOfChannel].RxCtsDcs);
                                    dat2[7] = ctss_contents[0];
                                    dat2[8] = ctss_contents[1];
                                    ctss_contents = caculateSubAudio(appData.dataChannelInfor[this.numOfChannel].TxCtsDcs);
                                    dat2[9] = ctss_contents[0];
                                    dat2[10] = ctss_contents[1];
                                    dat2[11] = dat2[12] = dat2[13] = 0;

                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].PowerMode << 7);
                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].BandWide << 6);
                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].ScanAdd << 5);
                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].Test_Code_Type << 2);
                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].Test_Code << 1);
                                    dat2[11] |= (byte)(appData.dataChannelInfor[this.numOfChannel].JmpFreq);

                                    dat2[12] |= (byte)(appData.dataChannelInfor[this.numOfChannel].EscapeNet << 6);
                                    dat2[12] |= (byte)(appData.dataChannelInfor[this.numOfChannel].Compand << 5);
                                    dat2[12] |= (byte)(appData.dataChannelInfor[this.numOfChannel].BusyLock << 4);
                                    dat2[12] |= (byte)(appData.dataChannelInfor[this.numOfChannel].Scram);

                                    numOfChannel++;
                                }
                                else
                                {
                                    // Frequency block: the receive frequency in bytes 7 to 10 and
                                    // the transmit frequency in bytes 11 to 14, each in Hz, high
                                    // byte first. When RxFreq is blank, the data bytes are left as
                                    // they are, which after a restore from dat1 is 0xFF, the
                                    // empty-slot value.
                                    if (appData.dataChannelInfor[this.numOfChannel].RxFreq != "")
                                    {
                                        byte[] freqbuffer = caculateFreqForTx(appData.dataChannelInfor[this.numOfChannel].RxFreq);
                                        dat2[7] = freqbuffer[0];
                                        dat2[8] = freqbuffer[1];
                                        dat2[9] = freqbuffer[2];
                                        dat2[10] = freqbuffer[3];
                                        freqbuffer = caculateFreqForTx(appData.dataChannelInfor[this.numOfChannel].TxFreq);
                                        dat2[11] = freqbuffer[0];
                                        dat2[12] = freqbuffer[1];
                                        dat2[13] = freqbuffer[2];
                                        dat2[14] = freqbuffer[3];
                                    }
                                }

                            }

                            if (eepAddr >= 0x200 && eepAddr < 0x300)
                            {
                                switch (eepAddr)
                                {
                                    case 0x200:
                                        // These load helpers also copy the block into bufdata at
                                        // whatever dataIndex holds. loadProgramPwd writes
                                        // BootVolume + 1 at dat2[13], which is zeroed again for
                                        // this block.
                                        this.loadProgramPwd(dat2, this.appData.dataSysInfor);
                                        dat2[13] = 0;
                                        break;
                                    case 0x208:
                                        this.loadSystemData1(dat2, this.appData.dataSysInfor);
                                        break;
                                    case 0x210:
                                        this.loadSystemData2(dat2, this.appData.dataSysInfor);
                                        break;
                                    case 0x218:
                                        this.loadSystemData3(dat2, this.appData.dataSysInfor);
                                        break;
                                    case 0x220:
                                        this.loadSystemData4(dat2, this.appData.dataSysInfor);
                                        break;
                                    case 0x228:
                                        // loadLastSetTime reads the clock once here and fills both
                                        // static halves. The 0x230 block sends the second half of
                                        // that same reading.
                                        this.loadLastSetTime();
                                        for (int i = 0; i < 8; i++)
                                        {
                                            dat2[7 + i] = lastsettime1[i];
                                        }
                                        break;
                                    case 0x230:
                                        for (int i = 0; i < 8; i++)
                                        {
                                            dat2[7 + i] = lastsettime2[i];
                                        }
                                        break;
                                    case 0x238:
                                    case 0x240:
                                    case 0x248:
                                    case 0x250:
                                    case 0x258:
                                    case 0x260:
                                    case 0x268:
                                    case 0x270:
                                    case 0x278:
                                    case 0x280:
                                    case 0x288:
                                    case 0x290:
                                    case 0x298:
                                    case 0x2A0:
                                    case 0x2A8:
                                    case 0x2B0:
                                    case 0x2B8:
                                    case 0x2C0:
                                    case 0x2C8:
                                    case 0x2D0:
                                    case 0x2D8:
                                    case 0x2E0:
                                    case 0x2E8:
                                    case 0x2f0:

                                        // Each detection-code address takes the next 8 packed
                                        // bytes, so the 24 cases use all 192.
                                        for (int i = 0; i < 8; i++)
                                        {
                                            dat2[7 + i] = code[dex++];
                                        }
                                        break;
                                }
                            }

                            if (eepAddr >= 0x3C0 && eepAddr <= 0x3D8)
                            {
                                // JmpMode 0 writes the shared DataApplication.data03c0 template
                                // unchanged. Any other mode writes this instance's data03c0 after
                                // adding JmpMode - 1 to its byte 3 in place.
                                if (this.appData.dataSysInfor.JmpMode == 0)
                                {
                                    switch (eepAddr)
                                    {
                                        case 0x3C0:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = DataApplication.data03c0[i - 7];
                                            }
                                            break;
                                        case 0x3C8:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = DataApplication.data03c0[8 + i - 7];
                                            }
                                            break;
                                        case 0x3D0:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = DataApplication.data03c0[16 + i - 7];
                                            }
                                            break;
                                        case 0x3D8:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = DataApplication.data03c0[24 + i - 7];
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    data03c0[3] = (byte)(data03c0[3] + this.appData.dataSysInfor.JmpMode - 1);
                                    switch (eepAddr)
                                    {
                                        case 0x3C0:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = data03c0[i - 7];
                                            }
                                            break;
                                        case 0x3C8:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = data03c0[8 + i - 7];
                                            }
                                            break;
                                        case 0x3D0:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = data03c0[16 + i - 7];
                                            }
                                            break;
                                        case 0x3D8:
                                            for (int i = 7; i < dat2.Length; i++)
                                            {
                                                dat2[i] = data03c0[24 + i - 7];
                                            }
                                            break;
                                    }
                                }
                            }

                            // Every block on the walk is sent with its address. Data bytes no
                            // branch above fills keep dat2's current contents, which is 0xFF after
                            // a restore from dat1.
                            dat2[4] = (byte)(eepAddr >> 8);
                            dat2[5] = (byte)(eepAddr);
                            Composition_Package(dat2);
                            sp.Write(send_data_package, 0, dat2.Length + 1);
                            state = STATE.STATE_WRITE2;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE2:

                            if (sp.IsOpen && sp.BytesToRead > 0)
                            {
                                sp.Read(tmp_com_buffer, 0, 1);
                                COM_Pkt_Recv(tmp_com_buffer[0]);
                            }
                            if (COM_Buf_State != 0)
                            {
                                COM_Buf_State = 0;
                                // An ACK in the first payload byte moves the write on. Any other
                                // reply is ignored until the watchdog ends the session.
                                if (COM_Buffer[3] == COM_ACK)
                                {
                                    if (eepAddr < 0x3D8)
                                    {
                                        eepAddr += 8;
                                        totel++;
                                        // The same jumps as in readInfo: 0x100 becomes 0x200 and
                                        // 0x300 becomes 0x3C0. After 0x3D8 the end request
                                        // follows.
                                        if (eepAddr == 0x100)
                                        {
                                            eepAddr = 0x200;
                                        }
                                        else if (eepAddr == 0x300)
                                        {
                                            eepAddr = 0x3C0;
                                        }

                                        for (int i = 0; i < dat1.Length; i++)
                                        {
                                            dat2[i] = dat1[i];
                                        }
                                        state = STATE.STATE_WRITE1; 
                                    }
                                    else
                                    {
                                        state = STATE.STATE_WRITE3; 
                                    }

                                    timesForRetry = 2;
                                    flagRetry = false;
                                }
                            }
                            break;
                        case STATE.STATE_WRITE3:
                            System.Threading.Thread.Sleep(10);
                            if (progressV < 98)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE3;
                            }
                            else
                            {
                                sppd = false;
                                times = 1;
                                Composition_Package(write_finish_cmd);
                                sp.Write(send_data_package, 0, write_finish_cmd.Length + 1);
                                state = STATE.STATE_WRITE4;
                            }
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE4:
                            if (progressV < 100)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE4;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(10);
                                if (sp.IsOpen && sp.BytesToRead > 0)
                                {
                                    sp.Read(tmp_com_buffer, 0, 1);
                                    COM_Pkt_Recv(tmp_com_buffer[0]);
                                }
                                if (COM_Buf_State != 0)
                                {
                                    COM_Buf_State = 0;
                                    if (COM_Buffer[3] == COM_ACK)
                                    {
                                        state = STATE.STATE_HANDSHAKE1;
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            break;

                    }
                }
                else
                {
                    flagRetry = false;
                }

            }
            return false;
        }
        /// <summary>
        /// Reads the memory image into buf at the radio's own addresses: 0x20-byte blocks from
        /// eepAddr up to 0x400, then 0x80-byte blocks from 0x1000 to 0x1FFF. With eepAddr at 960
        /// (0x3C0) that is 2 + 32 = 34 requests. Decoding waits for the end reply, so bufForData is
        /// left unchanged when the read fails.
        /// </summary>
        private bool newReadInfo()
        {
            //定义并创建读写频数据的临时变量
            // Indexed by radio address, so the decoders use the radio's own offsets.
            Byte[] buf = new byte[0x2000];
            ushort readlength = 0x20;
            while (flagTransmitting)
            {
                if (flagRetry == false)
                {

                    switch (state)
                    {
                        case STATE.STATE_TYPE1_READ1:
                            System.Threading.Thread.Sleep(20);
                            sppd = false;
                            // readlength is written into the count byte of every request, so the
                            // switch to 0x80-byte blocks takes effect on the very next request.
                            read_cmd2[6] = Convert.ToByte(readlength);
                            times = 1;
                            Composition_Package(read_cmd2);
                            sp.Write(send_data_package, 0, (read_cmd2.Length + 1));
                            state = STATE.STATE_NEW_READ2;
                            // These requests get five ticks, 1600 to 2000 ms, instead of the three
                            // used elsewhere.
                            timesForRetry = 5;
                            flagRetry = false;
                            break;
                        case STATE.STATE_TYPE2_READ1:
                            // Same step as STATE_TYPE1_READ1, but built on read_cmd with its
                            // address bytes as they stand.
                            read_cmd[6] = Convert.ToByte(readlength);
                            sppd = false;
                            times = 1;
                            Composition_Package(read_cmd);
                            sp.Write(send_data_package, 0, (read_cmd.Length + 1));
                            state = STATE.STATE_NEW_READ2;
                            timesForRetry = 5;
                            flagRetry = false;
                            break;
                        // 数据存储
                        case STATE.STATE_NEW_READ2:
                            System.Threading.Thread.Sleep(40);
                            // Unlike readInfo1, a pass with the header already consumed goes on to
                            // the body as long as bytes are waiting.
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else if (!(sp.IsOpen && sp.BytesToRead > 0))
                            {
                                break;
                            }

                            // On an echoing line the first frame after a request is its echo:
                            // it is skipped once its body is buffered, even with the reply behind
                            // it, and the frame after it is checked. The reply's body is read only
                            // when exactly packetPageLen bytes are buffered.
                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead == packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        // A block is stored only after its checksum passes;
                                        // eepAddr then moves on by readlength.
                                        Array.Copy(bufForReceiveData, dataIdx, buf, eepAddr, readlength);
                                        eepAddr += readlength;
                                        if (eepAddr < 0x2000)
                                        {
                                            // At 1024 (0x400) the walk jumps to 4096 (0x1000) and
                                            // switches to 0x80-byte blocks. 0x80 still fits the
                                            // one-byte count in read_cmd2[6].
                                            if (eepAddr == 1024)
                                            {
                                                eepAddr = 4096;
                                                readlength = 0x80;
                                            }
                                            read_cmd2[4] = (byte)(eepAddr >> 8);
                                            read_cmd2[5] = (byte)(eepAddr);
                                            state = STATE.STATE_TYPE1_READ1;
                                            totel++;
                                        }
                                        else
                                        {
                                            state = STATE.STATE_NEW_READ3;
                                        }
                                        timesForRetry = 3;
                                        flagRetry = false;
                                    }

                                }
                            }
                            break;

                        //发送结束指令
                        case STATE.STATE_NEW_READ3:
                            // Sends the end-of-read request; STATE_READ4 below waits for its
                            // reply.
                            sppd = false;
                            times = 1;
                            System.Threading.Thread.Sleep(10);
                            Composition_Package(read_finish_cmd);
                            sp.Write(send_data_package, 0, read_finish_cmd.Length + 1);
                            state = STATE.STATE_READ4;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;

                        //接收结束指令并判断是否成功 
                        case STATE.STATE_READ4:
                            System.Threading.Thread.Sleep(10);
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else if (!(sp.IsOpen && sp.BytesToRead > 0))
                            {
                                break;
                            }

                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                if (sp.BytesToRead == packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;
                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                        {
                                            // Decoding runs only after the radio acknowledges the
                                            // end request. It reads the channel records from
                                            // 0x1100, the settings block at 0x1000, and then the
                                            // serial number and embedded information at 0x3E0 and
                                            // 0x3F0.
                                            getChannelCFG_Large_HexToStr1(buf);
                                            explainSetData(buf);
                                            explainRadioInfo(buf);
                                            flagTransmitting = false;
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            break;
                        // This state has no action; a loop left in it only waits for the watchdog.
                        case STATE.STATE_NEW_READ4:
                            break;
                    }
                }
                else
                {
                    flagRetry = false;
                }

            }
            return false;
        }

        /// <summary>
        /// Sends slices of bufdata starting at the current eepAddr, which is 960 (0x3C0) on a new
        /// instance. That gives one 32-byte block at 0x3C0, then 0x80-byte blocks from 0x1000 to
        /// 0x1F80, 33 blocks in all, each waiting for an ACK with a good checksum. It then sends
        /// the end request and waits for its ACK. The caller must set state to STATE_WRITE1.
        /// </summary>
        private bool newWriteInfo()
        {
            Byte[] code = new byte[192];
            // loadDetectcode throws on an entry that is not hex or is longer than 24 digits, and
            // DoIt reports that as ILLEGAL_DATA.
            loadDetectcode(appData.dataSysInfor, code);

            // Block size: 0x20 until the jump to 0x1000, then 0x80.
            ushort readlength = 0x20;

            while (flagTransmitting)
            {
                if (flagRetry == false)
                {

                    switch (state)
                    {
                        
                        case STATE.STATE_WRITE1:
                            System.Threading.Thread.Sleep(40);
                            sppd = false;
                            times = 1;
                            // Below 0x300, each request copies readlength bytes from bufdata into
                            // new_dat1 at index 7 and sends the whole 135-byte template. Bytes
                            // past readlength keep the 0xFF restored from new_dat2.
                            if (eepAddr >= 0 && eepAddr < 0x200)
                            {
                                Array.Copy(bufdata, eepAddr, new_dat1, bufIndex, readlength);
                                new_dat1[4] = (byte)(eepAddr >> 8);
                                new_dat1[5] = (byte)(eepAddr);
                                Composition_Package(new_dat1);
                                sp.Write(send_data_package, 0, new_dat1.Length + 1);
                                state = STATE.STATE_WRITE2;
                                timesForRetry = 3;
                                flagRetry = false;
                            }
                            else if (eepAddr >= 0x200 && eepAddr < 0x300)
                            {
                                Array.Copy(bufdata, eepAddr, new_dat1, bufIndex, readlength);
                                new_dat1[4] = (byte)(eepAddr >> 8);
                                new_dat1[5] = (byte)(eepAddr);
                                Composition_Package(new_dat1);
                                sp.Write(send_data_package, 0, new_dat1.Length + 1);
                                state = STATE.STATE_WRITE2;
                                timesForRetry = 3;
                                flagRetry = false;
                            }
                            else if (eepAddr >= 0x3C0 && eepAddr <= 0x3D8)
                            {
                                // The 0x3C0 block uses its own 39-byte frame: the first 7 bytes of
                                // dat2 as header, then 32 bytes of bufdata, with 32 as the count.
                                // Framed with its checksum, it is 40 bytes long.
                                byte[] frame = new byte[39];
                                for (int i = 0; i < dat2.Length - 8; i++)
                                {
                                    frame[i] = dat2[i];
                                }

                                Array.Copy(bufdata, eepAddr, frame, bufIndex, 32);

                                frame[4] = (byte)(eepAddr >> 8);
                                frame[5] = (byte)(eepAddr);
                                frame[6] = 32;
                                Composition_Package(frame);
                                sp.Write(send_data_package, 0, 40);
                                state = STATE.STATE_WRITE2;
                                timesForRetry = 3;
                                flagRetry = false;
                            }
                            else if (eepAddr < 0x2000)
                            {
                                // From 0x1000 onward, readlength is 0x80 and fills the whole data
                                // field of new_dat1.
                                Array.Copy(bufdata, eepAddr, new_dat1, bufIndex, readlength);
                                new_dat1[4] = (byte)(eepAddr >> 8);
                                new_dat1[5] = (byte)(eepAddr);
                                Composition_Package(new_dat1);
                                sp.Write(send_data_package, 0, new_dat1.Length + 1);
                                state = STATE.STATE_WRITE2;
                                timesForRetry = 3;
                                flagRetry = false;
                            }
                            break;
                        case STATE.STATE_WRITE2:
                            if (sp.IsOpen && sppd == false)
                            {
                                if ((sp.BytesToRead >= 1))
                                {
                                    sp.Read(bufForReceiveData, 0, 1);
                                    if (bufForReceiveData[0] == 0x24)
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        packetPageLen = bufForReceiveData[0];
                                        sppd = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else if (!(sp.IsOpen && sp.BytesToRead > 0))
                            {
                                break;
                            }

                            if (single_comport == true && times == 1)
                            {
                                if (sp.BytesToRead >= packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    times = 2;
                                    sppd = false;
                                }
                            }
                            else if (single_comport == false || times == 2)
                            {
                                // The body is read only when exactly packetPageLen bytes are
                                // buffered, as in newReadInfo.
                                if (sp.BytesToRead == packetPageLen)
                                {
                                    sp.Read(bufForReceiveData, 0, packetPageLen);
                                    pkt_count = packetPageLen - (type_count + 1);
                                    chkIdx = type_count + pkt_count;

                                    byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                    if (checkSum == bufForReceiveData[chkIdx])
                                    {
                                        if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                        {
                                            // Advances by the block size. 0x300 jumps to 0x3C0,
                                            // and 0x3E0 jumps to 0x1000 with 0x80-byte blocks.
                                            // Reaching 0x2000 ends the data phase with eepAddr set
                                            // back to 0, so a later call on the same instance
                                            // starts at 0.
                                            eepAddr += readlength;
                                            if (eepAddr < 0x2000)
                                            {
                                                totel++;
                                                if (eepAddr == 0x300)
                                                {
                                                    eepAddr = 0x3C0;
                                                }
                                                else if (eepAddr == 0x3E0)
                                                {
                                                    eepAddr = 0x1000;
                                                    readlength = 0x80;
                                                }
                                                // new_dat1 is restored from new_dat2 before the next
                                                // block is copied in.
                                                for (int i = 0; i < new_dat2.Length; i++)
                                                {
                                                    new_dat1[i] = new_dat2[i];
                                                }
                                                state = STATE.STATE_WRITE1;
                                            }
                                            else
                                            {
                                                eepAddr = 0;
                                                state = STATE.STATE_WRITE3; 
                                            }
                                            timesForRetry = 2;
                                            flagRetry = false;
                                        }
                                    }
                                }
                            }
                            break;
                        case STATE.STATE_WRITE3:
                            System.Threading.Thread.Sleep(10);
                            // Same progress steps as writeInfo1: 96 to 98, then the end request,
                            // then 98 to 100, then the end reply.
                            if (progressV < 98)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE3;
                            }
                            else
                            {
                                sppd = false;
                                times = 1;
                                Composition_Package(write_finish_cmd);
                                sp.Write(send_data_package, 0, write_finish_cmd.Length + 1);
                                state = STATE.STATE_WRITE4;
                            }
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE4:
                            if (progressV < 100)
                            {
                                progressV += 2;
                                state = STATE.STATE_WRITE4;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(10);
                                if (sp.IsOpen && sppd == false)
                                {
                                    if ((sp.BytesToRead >= 1))
                                    {
                                        sp.Read(bufForReceiveData, 0, 1);
                                        if (bufForReceiveData[0] == 0x24)
                                        {
                                            sp.Read(bufForReceiveData, 0, 1);
                                            packetPageLen = bufForReceiveData[0];
                                            sppd = true;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else if (!(sp.IsOpen && sp.BytesToRead > 0))
                                {
                                    break;
                                }

                                if (single_comport == true && times == 1)
                                {
                                    if (sp.BytesToRead >= packetPageLen)
                                    {
                                        sp.Read(bufForReceiveData, 0, packetPageLen);
                                        times = 2;
                                        sppd = false;
                                    }
                                }
                                else if (single_comport == false || times == 2)
                                {
                                    if (sp.BytesToRead >= packetPageLen)
                                    {
                                        sp.Read(bufForReceiveData, 0, packetPageLen);
                                        pkt_count = packetPageLen - (type_count + 1);
                                        chkIdx = type_count + pkt_count;
                                        byte checkSum = xorChecksum(bufForReceiveData, pktIdx, pkt_count);
                                        if (checkSum == bufForReceiveData[chkIdx])
                                        {
                                            if (bufForReceiveData[ack_nackIdx] == COM_ACK)
                                            {
                                                state = STATE.STATE_HANDSHAKE1;
                                                return true;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        

                    }
                }
                else
                {
                    flagRetry = false;
                }

            }
            return false;
        }
        //****************************************************
        //程序标识符：caculateFreq(byte[] dat)
        //功能描述：计算电台中存储的频率，并转换为相应的字符串
        //参数说明：dat[0]~dat[3]为四个字节的频率数据
        //返 回 值：string 返回由频率的数值组成的字符串
        //****************************************************
        private string caculateFreq(byte[] dat)
        {
            // Joins the four bytes, high byte first, into a value in Hz and prints it in MHz with
            // six decimals: 0x08 0x95 0x44 0x00 is 144 000 000 and gives "144.000000". A first
            // byte of 0xFF marks an empty slot. The text uses the current culture's decimal
            // separator, the same one Double.Parse expects in caculateFreqForTx.
            uint result = 0;
            if (dat[0] != 0xff)
            {
                result = dat[0];
                result = (result << 8) | dat[1];
                result = (result << 8) | dat[2];
                result = (result << 8) | dat[3];
                string freq;
                try
                {
                    freq = (result / 1000000.0).ToString("F6");
                }
                catch { freq = ""; }
                return freq;
            }
            else
            {
                return "";
            }
        }


        //****************************************************
        //程序标识符：getFreqImf_HexToStr(int no_ch, byte[] dat)
        //功能描述：将电台内的信道频率信息转换为程序显示的频率信息
        //参数说明：int        no_ch  信道号
        //          byte[]     dat    信道频率信息
        //****************************************************
        private void getFreqImf_HexToStr(int no_ch, byte[] dat)
        {
            // Splits an 8-byte frequency block into receive (bytes 0 to 3) and transmit (bytes 4
            // to 7) and stores both texts on channel no_ch of bufForData.
            byte[] dat1 = new byte[4];
            byte[] dat2 = new byte[4];

            dat1[0] = dat[0];
            dat1[1] = dat[1];
            dat1[2] = dat[2];
            dat1[3] = dat[3];

            dat2[0] = dat[4];
            dat2[1] = dat[5];
            dat2[2] = dat[6];
            dat2[3] = dat[7];
            this.bufForData.dataChannelInfor[no_ch].RxFreq = this.caculateFreq(dat1);
            this.bufForData.dataChannelInfor[no_ch].TxFreq = this.caculateFreq(dat2);
        }

        //****************************************************
        //程序标识符：getTypeOfSubaudio(byte dat)
        //功能描述：判断dat内存储的是不是CDCSS
        //参数说明：byte dat 
        //返 回 值：SUBAUDIO_TYPE=
        //          {CTCSS  CTCSS
        //           CDCSS  CDCSS
        //****************************************************
        private SUBAUDIO_TYPE getTypeOfSubaudio(byte dat)
        {
            // Bit 7 of a stored tone's high byte marks a digital code; without it, the value is a
            // CTCSS tone.
            if ((dat & 0x80) == 0x80)
                return SUBAUDIO_TYPE.CDCSS;
            else
                return SUBAUDIO_TYPE.CTCSS;
        }

        //****************************************************
        //程序标识符：caculateCTCSS(byte[] dat)
        //功能描述：计算电台中存储的消音码，并转换为相应的字符串
        //参数说明：dat[0]~dat[1]为BCD编码的CTCSS数据
        //返 回 值：string 返回由字符组成的字符串
        //****************************************************
        private string caculateCTCSS(byte[] dat)
        {
            // Reads four BCD digits, with dat[1] holding the high two and dat[0] the low two, and
            // divides by 10. High byte 0x08 and low byte 0x85 give 885, shown as "88.5". If either
            // byte is 0xFF the result is "Off".
            uint result = 0;
            if ((dat[0] != 0xff) && (dat[1] != 0xff))
            {
                result = (uint)((((dat[1] >> 4) & 0xf) * 1000) + ((dat[1] & 0x0f) * 100));
                result = (uint)(result + (((dat[0] >> 4) & 0xf) * 10) + (dat[0] & 0x0f));
                return (result / 10.0).ToString("F1");
            }
            else
            {
                return "Off";
            }
        }


        //****************************************************
        //程序标识符：caculateCDCSS(byte[] dat)
        //功能描述：计算电台中存储的消音码，并转换为相应的字符串
        //参数说明：dat[0]~dat[1]为BCD编码的CDCSS数据
        //返 回 值：string 返回由字符组成的字符串
        //****************************************************
        private string caculateCDCSS(byte[] dat)
        {
            bool isDot = false;
            if ((dat[1] != 0xff) && (dat[0] != 0xff))
            {
                if ((dat[1] & 0xC0) == 0xC0)
                {
                    isDot = true;
                }
                ushort num = (ushort)(((dat[1] & 0x0F) * 100) + (((dat[0] >> 4) & 0x0F) * 10) + (dat[0] & 0x0F));
                string str = num.ToString();

                if (str.Length == 2)
                {
                    str = "D0" + str;
                }
                else if (str.Length == 1)
                {
                    str = "D00" + str;
                }
                else
                {
                    str = "D" + str;
                }

                if (isDot)
                {
                    str += "I";
                }
                else
                {
                    str += "N";
                }
                return str;
            }
            else
            {
                return "Off";
            }
        }



        //****************************************************
        //程序标识符：getChannelCFG_HexToStr(int no_ch, byte[] dat)
        //功能描述：将电台内的信道信息转换到程序显示内存的信息
        //参数说明：int        no_ch  信道号
        //          byte[]     dat    信道配置信息
        //****************************************************
        private void getChannelCFG_HexToStr(int no_ch, byte[] dat)
        {
            // Decodes one 8-byte settings block: bytes 0 and 1 are the receive tone and bytes 2
            // and 3 the transmit tone, each stored high byte first; bytes 4 and 5 are bit fields.
            // The tone bytes are swapped into [0] low and [1] high, the order caculateCTCSS and
            // caculateCDCSS expect.
            byte[] rx_ctssdcs = new byte[2];
            byte[] tx_ctssdcs = new byte[2];
            byte cfg, cfg1;

            rx_ctssdcs[0] = dat[1];
            rx_ctssdcs[1] = dat[0];

            tx_ctssdcs[0] = dat[3];
            tx_ctssdcs[1] = dat[2];

            cfg = dat[4];
            cfg1 = dat[5];

            if (getTypeOfSubaudio(rx_ctssdcs[1]) == SUBAUDIO_TYPE.CTCSS)
            {
                this.bufForData.dataChannelInfor[no_ch].RxCtsDcs = this.caculateCTCSS(rx_ctssdcs);

            }
            else
            {
                this.bufForData.dataChannelInfor[no_ch].RxCtsDcs = this.caculateCDCSS(rx_ctssdcs);
            }

            if (getTypeOfSubaudio(tx_ctssdcs[1]) == SUBAUDIO_TYPE.CTCSS)
            {
                this.bufForData.dataChannelInfor[no_ch].TxCtsDcs = this.caculateCTCSS(tx_ctssdcs);
            }
            else
            {
                this.bufForData.dataChannelInfor[no_ch].TxCtsDcs = this.caculateCDCSS(tx_ctssdcs);
            }

            // First flag byte: 0xC5 (1100 0101) gives PowerMode 1, BandWide 1, ScanAdd 0,
            // Test_Code_Type 1, Test_Code 0 and JmpFreq 1. The second byte holds Cepstrum,
            // EscapeNet, Compand and BusyLock in bits 7 to 4 and Scram in bits 3 to 0.
            this.bufForData.dataChannelInfor[no_ch].PowerMode = (cfg & 0x80) >> 7;
            this.bufForData.dataChannelInfor[no_ch].BandWide = (cfg & 0x40) >> 6;
            this.bufForData.dataChannelInfor[no_ch].ScanAdd = (cfg & 0x20) >> 5;
            this.bufForData.dataChannelInfor[no_ch].Test_Code_Type = (cfg & 0x0C) >> 2;
            this.bufForData.dataChannelInfor[no_ch].Test_Code = (cfg & 0x02) >> 1;
            this.bufForData.dataChannelInfor[no_ch].JmpFreq = cfg & 0x01;
            this.bufForData.dataChannelInfor[no_ch].Cepstrum = (cfg1 & 0x80) >> 7;
            this.bufForData.dataChannelInfor[no_ch].EscapeNet = (cfg1 & 0x40) >> 6;
            this.bufForData.dataChannelInfor[no_ch].Compand = (cfg1 & 0x20) >> 5;
            this.bufForData.dataChannelInfor[no_ch].BusyLock = (cfg1 & 0x10) >> 4;
            this.bufForData.dataChannelInfor[no_ch].Scram = cfg1 & 0x0F;

        }
        /// <summary>
        /// Decodes FormChannelInfo.channelNum 16-byte channel records from an image indexed by
        /// radio address; record i starts at 0x1100 + 16 * i, so channel 2 starts at 0x1120. Each
        /// record holds the receive and transmit frequencies (bytes 0 to 7), the two tones high
        /// byte first (8 to 11) and the two flag bytes (12 and 13), the layout convertChnelData
        /// writes. bufForData needs at least channelNum channel entries.
        /// </summary>
        private void getChannelCFG_Large_HexToStr1(byte[] dat)
        {
            byte[] rx_freq = new byte[4];
            byte[] tx_freq = new byte[4];
            byte[] rx_ctssdcs = new byte[2];
            byte[] tx_ctssdcs = new byte[2];
            byte cfg, cfg1;

            int startpos = 0x1100;

                for (int i = 0; i < FormChannelInfo.channelNum; i++)
                {
                   
                        rx_freq[0] = dat[startpos + i * 16 + 0];
                        rx_freq[1] = dat[startpos + i * 16 + 1];
                        rx_freq[2] = dat[startpos + i * 16 + 2];
                        rx_freq[3] = dat[startpos + i * 16 + 3];

                        tx_freq[0] = dat[startpos + i * 16 + 4];
                        tx_freq[1] = dat[startpos + i * 16 + 5];
                        tx_freq[2] = dat[startpos + i * 16 + 6];
                        tx_freq[3] = dat[startpos + i * 16 + 7];

                        rx_ctssdcs[0] = dat[startpos + i * 16 + 9];
                        rx_ctssdcs[1] = dat[startpos + i * 16 + 8];

                        tx_ctssdcs[0] = dat[startpos + i * 16 + 11];
                        tx_ctssdcs[1] = dat[startpos + i * 16 + 10];

                        cfg = dat[startpos + i * 16 + 12];
                        cfg1 = dat[startpos + i * 16 + 13];

                        this.bufForData.dataChannelInfor[i].RxFreq = this.caculateFreq(rx_freq);
                        this.bufForData.dataChannelInfor[i].TxFreq = this.caculateFreq(tx_freq);
                   
                    if (getTypeOfSubaudio(rx_ctssdcs[1]) == SUBAUDIO_TYPE.CTCSS)
                    {
                        this.bufForData.dataChannelInfor[i].RxCtsDcs = this.caculateCTCSS(rx_ctssdcs);

                    }
                    else
                    {
                        this.bufForData.dataChannelInfor[i].RxCtsDcs = this.caculateCDCSS(rx_ctssdcs);
                    }

                    if (getTypeOfSubaudio(tx_ctssdcs[1]) == SUBAUDIO_TYPE.CTCSS)
                    {
                        this.bufForData.dataChannelInfor[i].TxCtsDcs = this.caculateCTCSS(tx_ctssdcs);
                    }
                    else
                    {
                        this.bufForData.dataChannelInfor[i].TxCtsDcs = this.caculateCDCSS(tx_ctssdcs);
                    }

                    this.bufForData.dataChannelInfor[i].PowerMode = (cfg & 0x80) >> 7;
                    this.bufForData.dataChannelInfor[i].BandWide = (cfg & 0x40) >> 6;
                    this.bufForData.dataChannelInfor[i].ScanAdd = (cfg & 0x20) >> 5;
                    this.bufForData.dataChannelInfor[i].Test_Code_Type = (cfg & 0x0C) >> 2;
                    this.bufForData.dataChannelInfor[i].Test_Code = (cfg & 0x02) >> 1;
                    this.bufForData.dataChannelInfor[i].JmpFreq = cfg & 0x01;

                    this.bufForData.dataChannelInfor[i].Cepstrum = (cfg1 & 0x80) >> 7;
                    this.bufForData.dataChannelInfor[i].EscapeNet = (cfg1 & 0x40) >> 6;
                    this.bufForData.dataChannelInfor[i].Compand = (cfg1 & 0x20) >> 5;
                    this.bufForData.dataChannelInfor[i].BusyLock = (cfg1 & 0x10) >> 4;
                    this.bufForData.dataChannelInfor[i].Scram = cfg1 & 0x0F;
                }
            
        }

        //****************************************************
        //程序标识符：explainSetData(byte[] data)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data 电台数据
        //****************************************************
        private void explainSetData(byte[] data)
        {
            // Settings block at 0x1000: [0..5] password up to the first 0xFF or 0x00, [6] BootVolume
            // stored one higher, [7] PowerCh,
            // [8..15] the fields of explainSystemData1, [16..17] bit fields, [18..25]
            // ScramFreq1–8, [26..28] as written by loadSystemData3, [32..39] key functions,
            // [40..55] last-set time.
            int no = 0;

            // 读取系统信息
            int startpos = 0x1000;
            int index;
            string strP = "";
            Byte[] pPWD = new Byte[6];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // Password bytes end at the first 0xFF or 0x00, or after six bytes. The same text
            // becomes both ProgramPwd and OptPwd.
            for (index = 0; index < 6; index++)
            {
                if (data[startpos + index] == 0xff || data[startpos + index] == 0x00)
                {
                    break;
                }
                pPWD[index] = data[startpos + index];
            }
            if (index > 0)
            {
                strP = asciiEncoding.GetString(pPWD, 0, index);
            }
            no = 6;
            this.bufForData.dataSysInfor.ProgramPwd = strP;
            this.bufForData.dataSysInfor.OptPwd = strP;
            // BootVolume, and VoxDelay below, are stored one higher than their values, matching
            // the + 1 in loadProgramPwd and loadSystemData1.
            this.bufForData.dataSysInfor.BootVolume = data[startpos + no] - 1; no++;
            this.bufForData.dataSysInfor.PowerCh = data[startpos + no]; no++;

            no = 8;
            this.bufForData.dataSysInfor.ToT = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.TOTAlarm = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.TOTKeyAgain = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.ToTResume = data[startpos + no]; no++;

            this.bufForData.dataSysInfor.Sql = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.VoxLv = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.VoxDelay = data[startpos + no] - 1; no++;
            this.bufForData.dataSysInfor.Save = data[startpos + no]; no++;

            no = 16;
            this.bufForData.dataSysInfor.Beep = ((data[startpos + no] & 0x80) >> 7);
            this.bufForData.dataSysInfor.Voice = ((data[startpos + no] & 0x60) >> 5);
            this.bufForData.dataSysInfor.Tail = (data[startpos + no] & 0x07); no++;
            this.bufForData.dataSysInfor.FHType = (data[startpos + no] & 0x03);
            // Testjump keeps its masked bit in place; its setter turns 4 into 1.
            this.bufForData.dataSysInfor.Testjump = (data[startpos + no] & 0x04);
            this.bufForData.dataSysInfor.Testmode = (data[startpos + no] & 0x18) >> 3;
            this.bufForData.dataSysInfor.Denoise = (data[startpos + no] & 0x40) >> 6; no++;

            // Scrambling frequencies are stored divided by 50, so a byte of 60 reads back as 3000.
            this.bufForData.dataSysInfor.ScramFreq1 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq2 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq3 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq4 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq5 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq6 = data[startpos + no] * 50; no++;

            no = 24;
            this.bufForData.dataSysInfor.ScramFreq7 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.ScramFreq8 = data[startpos + no] * 50; no++;
            this.bufForData.dataSysInfor.LaunchEndTone = ((data[startpos + no] & 0x40) >> 6);
            this.bufForData.dataSysInfor.BackLight = ((data[startpos + no] & 0x0c) >> 2); no++;

            this.bufForData.dataSysInfor.CallVoice = (data[startpos + no] & 0x1F);
            this.bufForData.dataSysInfor.Bluetooth = ((data[startpos + no] & 0x20) >> 5);
            this.bufForData.dataSysInfor.DoubleShot = ((data[startpos + no] & 0xC0) >> 6); no++;
            this.bufForData.dataSysInfor.DualGuardChannel = data[startpos + no]; no++;

            no = 32;
            this.bufForData.dataSysInfor.PF1Short = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF1Long = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF2Short = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF2Long = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF3Short = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF3Long = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF4Short = data[startpos + no]; no++;
            this.bufForData.dataSysInfor.PF4Long = data[startpos + no]; no++;

            no = 40;
            byte[] buf = new byte[16];
            Array.Copy(data, startpos + no, buf, 0, buf.Length);
            this.bufForData.dataSysInfor.Last_set_time = explainLastSetTime2(buf);
        }

        //****************************************************
        //程序标识符：explainFreqMeasureCode(byte[] data1)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data1 电台数据
        //****************************************************
        private void explainFreqMeasureCode(byte[] data1)
        {
            // Turns 12 bytes per entry into 24 lower-case hex digits, for as many entries as
            // Frequency_Measuring_Code_Table has, reading from offset 0x2000 of data1. data1 must
            // therefore reach past 0x2000 + 12 times that count.
            int startpos = 0x2000;

            string str = "";
            for (int i = 0; i < this.bufForData.dataSysInfor.Frequency_Measuring_Code_Table.Length; i++)
            {
                str = "";
                for (int j = 0; j < 12; j++)
                {
                    str += number_Table[(data1[(startpos + 12 * i) + j] & 0xF0) >> 4].ToString();
                    str += number_Table[data1[(startpos + 12 * i) + j] & 0x0F].ToString();
                }
                this.bufForData.dataSysInfor.Frequency_Measuring_Code_Table[i] = str;
            }
        }



        //****************************************************
        //程序标识符：explainRadioInfo(byte[] data1)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data1 电台数据
        //****************************************************
        private void explainRadioInfo(byte[] data1)
        {
            // The serial number at 0x3E0, up to 12 ASCII characters (writeInfo1 pads 0x3EC-0x3EF
            // with 0x55), and the embedded information at 0x3F0, up to 16; each stops at the first
            // byte outside 0x20–0x7E.
            int startpos = 0x3E0;
            int index;
            string str;
            Byte[] buf = new Byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 12; index++)
            {
                if (data1[startpos + index] < 0x20 || data1[startpos + index] > 0x7e)
                {
                    break;
                }
                buf[index] = data1[startpos + index];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            else
            {
                str = "";
            }
            this.bufForData.dataRadioInfo.SerialNumber = str;

            startpos = 0x3F0;
            for (index = 0; index < 16; index++)
            {
                if (data1[startpos + index] < 0x20 || data1[startpos + index] > 0x7e)
                {
                    break;
                }
                buf[index] = data1[startpos + index];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            else
            {
                str = "";
            }
            this.bufForData.dataRadioInfo.Embeddedinformation = str;
        }

        //****************************************************
        //程序标识符：explainSystemData1(byte[] data)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data  电台数据，包括8个字节
        //****************************************************
        private void explainSystemData1(byte[] data)
        {
            // Copies one 8-byte block into the TOT, squelch, VOX and save fields, in that order.
            // VoxDelay is stored one higher than its value.
            this.bufForData.dataSysInfor.ToT = data[0];
            this.bufForData.dataSysInfor.TOTAlarm = data[1];
            this.bufForData.dataSysInfor.TOTKeyAgain = data[2];
            this.bufForData.dataSysInfor.ToTResume = data[3];
            this.bufForData.dataSysInfor.Sql = data[4];
            this.bufForData.dataSysInfor.VoxLv = data[5];
            this.bufForData.dataSysInfor.VoxDelay = data[6] - 1;
            this.bufForData.dataSysInfor.Save = data[7];
        }


        //****************************************************
        //程序标识符：explainSystemData2(byte[] data)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data  电台数据，包括8个字节
        //****************************************************     
        private void explainSystemData2(byte[] data)
        {
            // Decodes the two flag bytes and the first six scrambling frequencies. Testjump,
            // Testmode and Denoise are masked but not shifted, so Testmode arrives as 0, 8, 16 or
            // 24 and Denoise as 0 or 64.
            this.bufForData.dataSysInfor.Beep = ((data[0] & 0x80) >> 7);
            this.bufForData.dataSysInfor.Voice = ((data[0] & 0x60) >> 5);
            this.bufForData.dataSysInfor.Tail = (data[0] & 0x07);
            this.bufForData.dataSysInfor.FHType = (data[1] & 0x03);
            this.bufForData.dataSysInfor.Testjump = (data[1] & 0x04);
            this.bufForData.dataSysInfor.Testmode = (data[1] & 0x18);
            this.bufForData.dataSysInfor.Denoise = (data[1] & 0x40);
            this.bufForData.dataSysInfor.ScramFreq1 = data[2] * 50;
            this.bufForData.dataSysInfor.ScramFreq2 = data[3] * 50;
            this.bufForData.dataSysInfor.ScramFreq3 = data[4] * 50;
            this.bufForData.dataSysInfor.ScramFreq4 = data[5] * 50;
            this.bufForData.dataSysInfor.ScramFreq5 = data[6] * 50;
            this.bufForData.dataSysInfor.ScramFreq6 = data[7] * 50;
        }

        /// <summary>
        /// Only the first two bytes of this block, the last two scrambling frequencies, are
        /// decoded.
        /// </summary>
        private void explainSystemData3(byte[] data)
        {
            this.bufForData.dataSysInfor.ScramFreq7 = data[0] * 50;
            this.bufForData.dataSysInfor.ScramFreq8 = data[1] * 50;
        }


        //****************************************************
        //程序标识符：explainSystemData4(byte[] data)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data  电台数据，包括8个字节
        //****************************************************
        private void explainSystemData4(byte[] data)
        {
            // Eight key-function bytes: short and long press for keys 1 to 4.
            this.bufForData.dataSysInfor.PF1Short = data[0];
            this.bufForData.dataSysInfor.PF1Long = data[1];
            this.bufForData.dataSysInfor.PF2Short = data[2];
            this.bufForData.dataSysInfor.PF2Long = data[3];
            this.bufForData.dataSysInfor.PF3Short = data[4];
            this.bufForData.dataSysInfor.PF3Long = data[5];
            this.bufForData.dataSysInfor.PF4Short = data[6];
            this.bufForData.dataSysInfor.PF4Long = data[7];
        }

        /// <summary>
        /// Copies up to 16 printable ASCII bytes (0x20 to 0x7E) and stops at the first other byte,
        /// but always decodes all 16. A shorter time therefore gives a 16-character string ending
        /// in NUL characters.
        /// </summary>
        private string explainLastSetTime2(byte[] data1)
        {
            int index;
            Byte[] buf = new Byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 16; index++)
            {
                if (data1[index] < 0x20 || data1[index] > 0x7e)
                {
                    buf[index] = 0;
                    break;
                }
                buf[index] = data1[index];
            }
            return asciiEncoding.GetString(buf, 0, 16);
        }


        //****************************************************
        //程序标识符：explainProgramPwd(byte[] data)
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data  电台数据，包括8个字节
        //****************************************************
        private void explainProgramPwd(byte[] data)
        {
            // Decodes the 0x200 block: up to six printable password characters, used for both
            // ProgramPwd and OptPwd, then BootVolume (stored one higher) and the power-on channel.
            int index;
            string str = "";
            Byte[] buf = new Byte[6];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 6; index++)
            {
                if (data[index] < 0x20 || data[index] > 0x7e)
                {
                    break;
                }
                buf[index] = data[index];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            this.bufForData.dataSysInfor.ProgramPwd = str;
            this.bufForData.dataSysInfor.OptPwd = str;
            this.bufForData.dataSysInfor.BootVolume = data[6] - 1;
            this.bufForData.dataSysInfor.PowerCh = data[7];

        }
        /// <summary>
        /// Reverses loadDTMFData1. Speed, first-word time and first-word delay are stored one
        /// higher, and the preload time five higher. Byte 4 holds side tone, remote-kill type and
        /// auto response in bit 7, bit 6 and bits 5 to 4.
        /// </summary>
        private void explainDTMFData1(byte[] data)
        {
            this.bufForData.dataDtmf.SpeedSendDtmf = data[0] - 1;
            this.bufForData.dataDtmf.DtmfPreloadTime = data[1] - 5;
            this.bufForData.dataDtmf.FirstWordTime = data[2] - 1;
            this.bufForData.dataDtmf.FirstWordDelayTime = data[3] - 1;
            this.bufForData.dataDtmf.SideTone = (data[4] & 0x80) >> 7;
            this.bufForData.dataDtmf.RemoteKillType = (data[4] & 0x40) >> 6;
            this.bufForData.dataDtmf.AutoResponse = (data[4] & 0x30) >> 4;
            this.bufForData.dataDtmf.CallGroupWord = data[5];
            this.bufForData.dataDtmf.AutoResetTime = data[6];
        }
        //****************************************************
        //程序标识符：explainDTMFWordData
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data1   电台数据，包括0-7个字节
        //          byte[] data2   电台数据，包括8-15个字节
        //****************************************************
        private string explainDTMFWordData(byte[] data1, byte[] data2)
        {
            // data1[0] is the digit count, and the 4-bit codes follow: seven in data1 and the rest
            // in data2. For a count of 10, seven codes come from data1[1..7] and three from
            // data2[0..2]. A code above 15 throws inside the try, and the digits gathered so far
            // are returned.
            int leng = data1[0];
            string str = "";
            try
            {
                if (leng > 7)
                {
                    for (int i = 1; i < 8; i++)
                    {
                        str += this.TABLE_DTMF_WORD[data1[i]].ToString();
                    }
                    for (int i = 0; i < leng + 1 - 8; i++)
                    {
                        str += this.TABLE_DTMF_WORD[data2[i]].ToString();
                    }
                }
                else if (leng > 0)
                {
                    for (int i = 1; i < leng + 1; i++)
                    {
                        str += this.TABLE_DTMF_WORD[data1[i]].ToString();
                    }
                }
                else
                {
                    str = "";
                }
            }
            catch
            {
            }
            return str;
        }

        //****************************************************
        //程序标识符：explainStorageData
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data1   电台数据，包括0-7个字节
        //          byte[] data2   电台数据，包括8-15个字节
        //****************************************************
        private string explainStorageData(byte[] data1, byte[] data2)
        {
            // Reads up to 16 4-bit codes, eight from each array, ending at the first 0xFF.
            string str = "";
            try
            {
                for (int i = 0; i < 8; i++)
                {
                    if (data1[i] != 0xFF)
                    {
                        str += this.TABLE_DTMF_WORD[data1[i]].ToString();
                    }
                    else
                    {
                        return str;
                    }
                }

                for (int i = 0; i < 8; i++)
                {
                    if (data2[i] != 0xFF)
                    {
                        str += this.TABLE_DTMF_WORD[data2[i]].ToString();
                    }
                    else
                    {
                        return str;
                    }
                }
            }
            catch
            {
            }
            return str;
        }

        //****************************************************
        //程序标识符：explainInsertData
        //功能描述：将电台存储的数据转换到程序需要显示的数据格式。
        //参数说明：byte[] data1   电台数据，包括0-7个字节
        //          byte[] data2   电台数据，包括8-15个字节
        //****************************************************
        private void explainInsertData(byte[] data1, byte[] data2)
        {
            // Builds the embedded text from two 8-byte blocks, stopping each part at its first
            // byte outside 0x20 to 0x7E.
            int index;
            string str = "";
            Byte[] buf = new Byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 8; index++)
            {
                if (data1[index] < 0x20 || data1[index] > 0x7e)
                {
                    buf[index] = 0;
                    break;
                }
                buf[index] = data1[index];
            }
            for (index = 8; index < 16; index++)
            {
                if (data2[index - 8] < 0x20 || data2[index - 8] > 0x7e)
                {
                    break;
                }
                buf[index] = data2[index - 8];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            this.bufForData.dataRadioInfo.Embeddedinformation = str;
        }
        /// <summary>
        /// Keeps the printable prefix of the bytes, up to six, as the software version.
        /// </summary>
        private void explainRadioVersion(Byte[] data)
        {
            int index;
            string str = "";
            Byte[] buf = new Byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 6; index++)
            {
                if (data[index] < 0x20 || data[index] > 0x7e)
                {
                    buf[index] = 0;
                    break;
                }
                buf[index] = data[index];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            this.bufForData.dataRadioInfo.SoftwareVersion = str;

        }
        /// <summary>
        /// Stores the band byte at FreqRangeByteIndex only when it is 0 to 3; any other value
        /// leaves FrequencyBand as it was.
        /// </summary>
        private void explainFreqBand(byte[] data)
        {
            if (data[this.FreqRangeByteIndex] >= 0 && data[this.FreqRangeByteIndex] < 4)
            {
                this.bufForData.dataRadioInfo.FrequencyBand = data[this.FreqRangeByteIndex];
            }
        }

        /// <summary>
        /// Serial number from eight bytes of the first block and four of the second, 12 at most,
        /// with each part stopping at a non-printable byte.
        /// </summary>
        private void explainRadioInfo(byte[] data1, byte[] data2)
        {
            int index;
            string str = "";
            Byte[] buf = new Byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (index = 0; index < 8; index++)
            {
                if (data1[index] < 0x20 || data1[index] > 0x7e)
                {
                    break;
                }
                buf[index] = data1[index];
            }
            for (index = 8; index < 12; index++)
            {
                if (data2[index - 8] < 0x20 || data2[index - 8] > 0x7e)
                {
                    break;
                }
                buf[index] = data2[index - 8];
            }
            if (index > 0)
            {
                str = asciiEncoding.GetString(buf, 0, index);
            }
            this.bufForData.dataRadioInfo.SerialNumber = str;
        }
        /// <summary>
        /// Eight-byte version of explainLastSetTime2: the result is always 8 characters, padded
        /// with NUL after the first non-printable byte.
        /// </summary>
        private string explainLastSetTime1(byte[] data1)
        {
            int i;
            Byte[] buf = new Byte[8];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            for (i = 0; i < 8; i++)
            {
                if (data1[i] < 0x20 || data1[i] > 0x7e)
                {
                    buf[i] = 0;
                    break;
                }
                buf[i] = data1[i];
            }
            return asciiEncoding.GetString(buf, 0, 8);
        }

        /// <summary>
        /// Formats 16 entries of 12 bytes as 24 upper-case hex digits each, the form loadDetectcode
        /// parses back. It also sets channel i's Frequency_measuring_code_1 from entry i using that
        /// channel's Test_Code_Type, so channels 0 to 15 must be decoded first.
        /// </summary>
        private void explainFreqMeasureCode(byte[] code, DataSystemInfo data)
        {
            string str = "";
            for (int i = 0; i < 16; i++)
            {
                str = "";
                for (int j = 0; j < 12; j++)
                {
                    str += code[(12 * i) + j].ToString("X2");
                }
                data.Frequency_Measuring_Code_Table[i] = str;
                this.bufForData.dataChannelInfor[i].Frequency_measuring_code_1 = ProcessTestCode.ExplainTextCode(bufForData.dataChannelInfor[i].Test_Code_Type, str);
            }
        }

        /// <summary>
        /// Packs 16 hex strings into 12 bytes each at codebyte[12 * i]. Each string is left-padded
        /// with '0' to 24 digits, so "1A2B" gives ten 0x00 bytes followed by 0x1A 0x2B. A non-hex
        /// character throws FormatException, and a string longer than 24 digits runs past byteCode.
        /// codebyte needs 192 bytes.
        /// </summary>
        private void loadDetectcode(DataSystemInfo data, byte[] codebyte)
        {
            byte[] byteCode = new Byte[12];
            string strtmp;
            for (int i = 0; i < 16; i++)
            {
                strtmp = data.Frequency_Measuring_Code_Table[i].PadLeft(24, '0');
                for (int j = 0; j < strtmp.Length / 2; j++)
                {
                    byteCode[j] = Convert.ToByte(strtmp.Substring(j * 2, 2), 16);
                    codebyte[(12 * i) + j] = byteCode[j];
                }
            }
        }

        /// <summary>
        /// Converts MHz text to Hz as a 4-byte big-endian value. Example: "462.5625" gives 462 562
        /// 500, which is 0x1B 0x92 0x24 0xC4. Text that does not parse, including "", gives four
        /// 0xFF bytes, the empty-slot marker that caculateFreq reads back as "". The product is
        /// rounded to the nearest Hz: "256.0175" gives 256 017 499.99999997 before rounding.
        /// </summary>
        private byte[] caculateFreqForTx(string freq)
        {
            byte[] dat = new byte[4];
            uint num = 0;
            try
            {
                double dFreq = Double.Parse(freq);
                num = (uint)Math.Round(dFreq * 1000000);
                dat[0] = (byte)(num >> 24);
                dat[1] = (byte)(num >> 16);
                dat[2] = (byte)(num >> 8);
                dat[3] = (byte)(num);
            }
            catch
            {
                dat[0] = 0xff;
                dat[1] = 0xff;
                dat[2] = 0xff;
                dat[3] = 0xff;
            }
            return dat;
        }

        /// <summary>
        /// Copies everything after a frame's 7-byte header into bufdata at eepAddr (the parameter,
        /// not the field). For dat2 that is 8 bytes.
        /// </summary>
        private void addBufData(int eepAddr, byte[] buf)
        {
            for (int i = 0; i < (buf.Length - 7); i++)
            {
                bufdata[eepAddr + i] = buf[7 + i];
            }
        }

        /// <summary>
        /// Encodes tone text as the two bytes a settings block stores, high byte first. A D-code of
        /// five characters keeps its three digits in nibbles, with 0x80 (N) or 0xC0 (otherwise) set
        /// in the high byte, so "D125I" gives 0xC1 0x25. Any other text except the three off
        /// spellings is a tone with one decimal: "88.5" loses the character before its last, parses
        /// as 885 and is stored as BCD 0x08 0x85. The off spellings give 0xFF 0xFF.
        /// </summary>
        private byte[] caculateSubAudio(string strDat)
        {
            byte[] sb = new byte[2];
            if ((strDat[0] == 'D') && (strDat.Length == 5))
            {
                int digit1 = int.Parse(strDat[1].ToString());
                int digit2 = int.Parse(strDat[2].ToString());
                int digit3 = int.Parse(strDat[3].ToString());
                int dataInt = (digit1 << 8) | (digit2 << 4) | digit3;

                if (strDat[4] == 'N')
                {
                    sb[0] = (byte)((dataInt >> 8) | 0x80);
                    sb[1] = (byte)(dataInt);
                }
                else
                {
                    sb[0] = (byte)((dataInt >> 8) | 0xC0);
                    sb[1] = (byte)(dataInt);
                }
            }
            else
            {
                if ((strDat != "OFF") && (strDat != "Off") && (strDat != "关"))
                {
                    int pointIndex = strDat.Length - 2;
                    strDat = strDat.Remove(pointIndex, 1);
                    UInt16 subHex = UInt16.Parse(strDat);
                    byte ge = (byte)(subHex % 10);
                    byte ge10 = (byte)((subHex % 100) / 10);
                    byte ge100 = (byte)((subHex % 1000) / 100);
                    byte ge1000 = (byte)(subHex / 1000);

                    sb[1] = (byte)((ge10 << 4) | ge);
                    sb[0] = (byte)((ge1000 << 4) | ge100);

                }
                else
                {
                    sb[1] = 0xFF;
                    sb[0] = 0xFF;
                }
            }
            return sb;
        }

        /// <summary>
        /// Drops the character before the last, as caculateSubAudio does, but stores the number in
        /// plain binary, high byte first: "67.0" gives 670, that is 0x02 0x9E. The off spellings
        /// give 0xFF 0xFF, and text that does not parse throws.
        /// </summary>
        private byte[] caculateFM01code(string strDat)
        {
            byte[] sb = new byte[2];
            if ((strDat != "OFF") && (strDat != "Off") && (strDat != "关"))
            {
                int pointIndex = strDat.Length - 2;
                strDat = strDat.Remove(pointIndex, 1);
                UInt16 subHex = UInt16.Parse(strDat);
                sb[1] = (byte)subHex;
                sb[0] = (byte)(subHex >> 8);
            }
            else
            {
                sb[1] = 0xFF;
                sb[0] = 0xFF;
            }
            return sb;
        }


        /// <summary>
        /// Builds the whole write image in bufdata. Everything is set to 0xFF first, so unwritten
        /// bytes read back as empty. Channel records go to 0x1100 + 16 * i, the settings block to
        /// 0x1000 through 0x1037, detection codes to 0x238 and the DataApplication.data03c0
        /// template to 0x3C0.
        /// </summary>
        private void convertChnelData(ushort eepaddr, DataApplication data)
        {
            for (int i = 0; i < this.bufdata.Length; i++)
                this.bufdata[i] = 0xFF;

            this.dataIndex = 0x1100;

            for (int i = 0; i < FormChannelInfo.channelNum; i++)
            {
                

                byte[] buffer;
                // Each channel record is 16 bytes long; bytes 14 and 15 stay 0xFF.
                this.dataIndex = 0x1100 + i * 16;
                   
                    buffer = this.caculateFreqForTx(data.dataChannelInfor[i].RxFreq);
                    bufdata[dataIndex++] = (buffer[0]);
                    bufdata[dataIndex++] = (buffer[1]);
                    bufdata[dataIndex++] = (buffer[2]);
                    bufdata[dataIndex++] = (buffer[3]);
                    buffer = this.caculateFreqForTx(data.dataChannelInfor[i].TxFreq);
                    bufdata[dataIndex++] = (buffer[0]);
                    bufdata[dataIndex++] = (buffer[1]);
                    bufdata[dataIndex++] = (buffer[2]);
                    bufdata[dataIndex++] = (buffer[3]);

                    // Tones and flags come from appData while the frequencies come from data; the
                    // constructor passes the same object for both.
                    byte[] ctss_contents = caculateSubAudio(appData.dataChannelInfor[i].RxCtsDcs);
                    bufdata[dataIndex++] = (ctss_contents[0]);
                    bufdata[dataIndex++] = (ctss_contents[1]);
                    ctss_contents = caculateSubAudio(appData.dataChannelInfor[i].TxCtsDcs);
                    bufdata[dataIndex++] = (ctss_contents[0]);
                    bufdata[dataIndex++] = (ctss_contents[1]);

                    // First flag byte, packed into bits 7, 6, 5, 3 to 2, 1 and 0, the layout
                    // getChannelCFG_Large_HexToStr1 unpacks. A value wider than its field spills
                    // into the next field.
                    bufdata[dataIndex] = 0;
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].PowerMode << 7);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].BandWide << 6);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].ScanAdd << 5);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].Test_Code_Type << 2);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].Test_Code << 1);
                    bufdata[dataIndex++] |= (byte)appData.dataChannelInfor[i].JmpFreq;

                    // Second flag byte: EscapeNet, Compand and BusyLock go in bits 6 to 4 and
                    // Scram in bits 3 to 0. Bit 7, read as Cepstrum when decoding, is written as 0
                    // here.
                    bufdata[dataIndex] = 0;
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].EscapeNet << 6);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].Compand << 5);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].BusyLock << 4);
                    bufdata[dataIndex] |= (byte)(appData.dataChannelInfor[i].Scram);
    
            }

            // Each load* helper fills dat2[7..14] and copies it to bufdata[dataIndex], so
            // dataIndex steps by 8: 0x1000 password, then system data at 0x1008, 0x1010, 0x1018
            // and 0x1020, and the last-set time at 0x1028 and 0x1030.
            this.dataIndex = 0x1000;

            this.loadProgramPwd(dat2, this.appData.dataSysInfor);
            this.dataIndex += 8;
            this.loadSystemData1(dat2, this.appData.dataSysInfor);
            this.dataIndex += 8;
            this.loadSystemData2(dat2, this.appData.dataSysInfor);
            this.dataIndex += 8;
            this.loadSystemData3(dat2, this.appData.dataSysInfor);
            this.dataIndex += 8;
            this.loadSystemData4(dat2, this.appData.dataSysInfor);
            this.dataIndex += 8;
            this.loadLastSetTime();
            this.dataIndex += 8;
            this.loadLastSetTime();
            // The 192 packed detection-code bytes go to 0x238 through 0x2F7, the range readInfo
            // collects them from.
            loadDetectcode(appData.dataSysInfor, bufcodedat);
            for (int i = 0x238; i < (0x238 + 192); i++)
            {
                bufdata[i] = bufcodedat[codedatIdx++];
            }

            // The 32-byte 0x3C0 block always gets the shared template, whatever JmpMode holds.
            for (int i = 960; i < (960 + 32); i++)
            {
                bufdata[i] = DataApplication.data03c0[i - 960];
            }
        }


        //****************************************************
        //程序标识符：loadSystemData1(byte[] buffer, DataSystemInfo data)
        //功能描述：把本地需要存储的数据转换成电台能够存储的数据格式
        //参数说明：byte[] buffer, DataSystemInfo data
        //****************************************************   
        private void loadSystemData1(byte[] buffer, DataSystemInfo data)
        {
            // Fills buffer bytes 7 to 14 with the TOT, squelch, VOX and save settings, VoxDelay
            // one higher, then copies them to bufdata at dataIndex. Each value is cast to a byte,
            // so one above 255 wraps.
            buffer[7] = (byte)data.ToT;
            buffer[8] = (byte)data.TOTAlarm;
            buffer[9] = (byte)data.TOTKeyAgain;
            buffer[10] = (byte)data.ToTResume;
            buffer[11] = (byte)data.Sql;
            buffer[12] = (byte)data.VoxLv;
            buffer[13] = (byte)(data.VoxDelay + 1);
            buffer[14] = (byte)data.Save;
            this.addBufData(dataIndex, buffer);
        }

        //****************************************************
        //程序标识符：loadSystemData2(byte[] buffer, DataSystemInfo data)
        //功能描述：把本地需要存储的数据转换成电台能够存储的数据格式
        //参数说明：byte[] buffer, DataSystemInfo data
        //****************************************************
        private void loadSystemData2(byte[] buffer, DataSystemInfo data)
        {
            // Packs Beep into bit 7, Voice into bits 6 and 5 and Tail into bits 2 to 0 of byte 7.
            // FHType, Testjump, Testmode and Denoise go into bits 1 to 0, 2, 4 to 3 and 6 of byte
            // 8. Values must fit those widths; Tail, for example, must be 0 to 7.
            buffer[7] = 0;
            buffer[7] |= (byte)(data.Beep << 7);
            buffer[7] |= (byte)(data.Voice << 5);
            buffer[7] |= (byte)data.Tail;
            buffer[8] = 0;
            buffer[8] |= (byte)data.FHType;
            buffer[8] |= (byte)(data.Testjump << 2);
            buffer[8] |= (byte)(data.Testmode << 3);
            buffer[8] |= (byte)(data.Denoise << 6);
            // Scrambling frequencies are divided by 50 and truncated, so 3025 is stored as 60 and
            // reads back as 3000. A value of 12 800 or more wraps past one byte.
            buffer[9] = (byte)(data.ScramFreq1 / 50);
            buffer[10] = (byte)(data.ScramFreq2 / 50);
            buffer[11] = (byte)(data.ScramFreq3 / 50);
            buffer[12] = (byte)(data.ScramFreq4 / 50);
            buffer[13] = (byte)(data.ScramFreq5 / 50);
            buffer[14] = (byte)(data.ScramFreq6 / 50);
            this.addBufData(dataIndex, buffer);
        }
        //****************************************************
        //程序标识符：loadSystemData3(byte[] buffer, DataSystemInfo data)
        //功能描述：把本地需要存储的数据转换成电台能够存储的数据格式
        //参数说明：byte[] buffer, DataSystemInfo data
        //****************************************************
        private void loadSystemData3(byte[] buffer, DataSystemInfo data)
        {
            // Bytes 7 and 8 are the last two scrambling frequencies, 9 and 10 are packed flags, 11
            // is the dual-guard channel, and 12 to 14 are zero. This byte order matches offsets 24
            // to 31 as read by explainSetData.
            buffer[7] = (byte)(data.ScramFreq7 / 50);
            buffer[8] = (byte)(data.ScramFreq8 / 50);
            buffer[9] = 0;
            buffer[9] |= (byte)(data.LaunchEndTone << 6);
            buffer[9] |= (byte)(data.BackLight << 2);
            buffer[10] = 0;
            buffer[10] |= (byte)data.CallVoice;
            buffer[10] |= (byte)(data.Bluetooth << 5);
            buffer[10] |= (byte)(data.DoubleShot << 6);
            buffer[11] = 0;
            buffer[11] |= (byte)data.DualGuardChannel;
            buffer[12] = 0;
            buffer[13] = 0;
            buffer[14] = 0;
            this.addBufData(dataIndex, buffer);
        }

        //****************************************************
        //程序标识符：loadSystemData4(byte[] buffer, DataSystemInfo data)
        //功能描述：把本地需要存储的数据转换成电台能够存储的数据格式
        //参数说明：byte[] buffer, DataSystemInfo data
        //****************************************************
        private void loadSystemData4(byte[] buffer, DataSystemInfo data)
        {
            // Eight key-function bytes, short and long press for keys 1 to 4, which are then
            // copied to bufdata at dataIndex.
            buffer[7] = (byte)data.PF1Short;
            buffer[8] = (byte)data.PF1Long;
            buffer[9] = (byte)data.PF2Short;
            buffer[10] = (byte)data.PF2Long;
            buffer[11] = (byte)data.PF3Short;
            buffer[12] = (byte)data.PF3Long;
            buffer[13] = (byte)data.PF4Short;
            buffer[14] = (byte)data.PF4Long;
            this.addBufData(dataIndex, buffer);
        }

        //****************************************************
        //程序标识符：loadProgramPwd(byte[] buffer, DataSystemInfo data)
        //功能描述：把本地需要存储的数据转换成电台能够存储的数据格式
        //参数说明：byte[] buffer, DataSystemInfo data
        //****************************************************
        private void loadProgramPwd(byte[] buffer, DataSystemInfo data)
        {
            // Writes the ASCII password from byte 7 after zeroing bytes 7 to 12, then BootVolume +
            // 1 and PowerCh at bytes 13 and 14. Six characters fill the field. A seventh or eighth
            // character lands on byte 13 or 14 and is overwritten there; a ninth runs past a
            // 15-byte buffer and throws.
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] buf = asciiEncoding.GetBytes(data.ProgramPwd);
            buffer[7] = 0;
            buffer[8] = 0;
            buffer[9] = 0;
            buffer[10] = 0;
            buffer[11] = 0;
            buffer[12] = 0;
            for (int i = 0; i < buf.Length; i++)
            {
                buffer[i + 4 + 3] = buf[i];
            }
            buffer[13] = (byte)(data.BootVolume + 1);
            buffer[14] = (byte)(data.PowerCh);
            this.addBufData(dataIndex, buffer);
        }

        /// <summary>
        /// Formats the current local time as "yyyy-MM-dd HH:mm", 16 characters, and splits it into
        /// the static halves "yyyy-MM-" and "dd HH:mm". When dataIndex is 0x1028 or 0x1030, it also
        /// writes the matching half into bufdata there. Each call reads the clock again.
        /// </summary>
        private void loadLastSetTime()
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            Byte[] buf1 = new Byte[8];
            Byte[] buf2 = new Byte[8];

            string strDT = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            byte[] buf = asciiEncoding.GetBytes(strDT);
            for (int i = 0; i < 8; i++)
            {
                buf1[i] = buf[i];
                buf2[i] = buf[i + 8];
            }
            lastsettime1 = buf1;
            lastsettime2 = buf2;


            if (dataIndex == 0x1028)
            {
                for (int i = 0; i < buf1.Length; i++)
                {
                    this.bufdata[dataIndex + i] = buf1[i];
                }
            }
            else if (dataIndex == 0x1030)
            {
                for (int i = 0; i < buf2.Length; i++)
                {
                    this.bufdata[dataIndex + i] = buf2[i];
                }
            }
        }

        private byte[] loadFreqMeasureCode(string data, int type)
        {
            byte[] buffer = new byte[4];
            string str = data.PadLeft(6, '0');
            if (str != "000000")
            {
                if (type == 0)
                {
                    buffer = new byte[4] { 0x17, 0x00, 0x00, 0x00 };
                    if ((data.Length == 5) && (('D' == data[0]) || ('d' == data[0])))
                    {
                        if (('N' == data[4]) || ('n' == data[4]))
                        {
                            Array.Copy(CommonFuncticon.caculateFMnormalcode(data, 0), 0, buffer, 1, 3);
                        }
                        else if (('I' == data[4]) || ('i' == data[4]))
                        {
                            Array.Copy(CommonFuncticon.caculateFMnormalcode(data, 1), 0, buffer, 1, 3);
                        }
                        else
                        {
                            string strtmp = data.PadLeft(6, '0');
                            for (int j = 0; j < strtmp.Length / 2; j++)
                            {
                                buffer[j + 1] = Convert.ToByte(strtmp.Substring(j * 2, 2), 16);
                            }
                        }
                    }
                    else
                    {
                        string strtmp = data.PadLeft(6, '0');
                        for (int j = 0; j < strtmp.Length / 2; j++)
                        {
                            buffer[j + 1] = Convert.ToByte(strtmp.Substring(j * 2, 2), 16);
                        }
                    }
                }
                else if (type == 1)
                {
                    buffer = new byte[4] { 0x18, 0x00, 0x00, 0x00 };
                    string strtmp = data.PadLeft(6, '0');
                    for (int j = 0; j < strtmp.Length / 2; j++)
                    {
                        buffer[j + 1] = Convert.ToByte(strtmp.Substring(j * 2, 2), 16);
                    }
                }
                else if (type == 2)
                {
                    buffer = new byte[4] { 0x01, 0x00, 0x00, 0x00 };
                    Array.Copy(caculateFM01code(data), 0, buffer, 2, 2);
                }
            }
            else
            {
                string strtmp = data.PadLeft(6, '0');
                for (int j = 0; j < strtmp.Length / 2; j++)
                {
                    buffer[j + 1] = Convert.ToByte(strtmp.Substring(j * 2, 2), 16);
                }
            }
            return buffer;
        }
        private void loadDTMFData1(byte[] buffer, DataDTMF data)
        {
            buffer[7] = (byte)(data.SpeedSendDtmf + 1);
            buffer[8] = (byte)(data.DtmfPreloadTime + 5);
            buffer[9] = (byte)(data.FirstWordTime + 1);
            buffer[10] = (byte)(data.FirstWordDelayTime + 1);
            buffer[11] = 0;
            buffer[11] |= (byte)(data.SideTone << 7);
            buffer[11] |= (byte)(data.RemoteKillType << 6);
            buffer[11] |= (byte)(data.AutoResponse << 4);
            buffer[12] = (byte)(data.CallGroupWord);
            buffer[13] = (byte)(data.AutoResetTime);
            buffer[14] = (0xFF);
        }
        private byte[] setDTMFWord2Hex(string str)
        {
            byte[] buffer = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            buffer[0] = (byte)(str.Length);
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] buf = asciiEncoding.GetBytes(str);
            for (int i = 0; i < str.Length; i++)
            {
                if (buf[i] >= 0x30 && buf[i] <= 0x39)
                {
                    buffer[i + 1] = (byte)(buf[i] - 0x30);
                }
                else if (buf[i] >= 0x41 && buf[i] <= 0x44)
                {
                    buffer[i + 1] = (byte)(buf[i] - 0x37);
                }
                else if (buf[i] == 0x2A)
                {
                    buffer[i + 1] = 0xE;
                }
                else if (buf[i] == 0x23)
                {
                    buffer[i + 1] = 0xF;
                }
            }
            return buffer;
        }

        private byte[] setAutoDialStorage(string str)
        {
            byte[] buffer = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF,
                                         0xFF, 0xFF, 0xFF, 0xFF,
                                         0xFF, 0xFF, 0xFF, 0xFF,
                                         0xFF, 0xFF, 0xFF, 0xFF };
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] buf = asciiEncoding.GetBytes(str);
            for (int i = 0; i < str.Length; i++)
            {
                if (buf[i] >= 0x30 && buf[i] <= 0x39)
                {
                    buffer[i] = (byte)(buf[i] - 0x30);
                }
                else
                {
                    buffer[i] = (byte)(buf[i] - 0x37);
                }
            }

            return buffer;
        }

        private byte[] setInsertData(DataRadioInfo data)
        {
            byte[] buffer = new byte[16];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] buf = asciiEncoding.GetBytes(data.Embeddedinformation);
            for (int i = 0; i < buf.Length; i++)
            {
                buffer[i] = buf[i];
            }
            return buffer;
        }

        private byte[] setRadioInfo1(DataRadioInfo data)
        {
            byte[] buffer = new byte[12];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] buf = asciiEncoding.GetBytes(data.SerialNumber);
            for (int i = 0; i < buf.Length; i++)
            {
                buffer[i] = buf[i];
            }
            return buffer;
        }

        private void setRadioInfo2(byte[] buffer, DataRadioInfo data)
        {
            if (buffer[FreqRangeByteIndex] != (byte)data.FrequencyBand)
            {
                this.FreqBand = 1;
            }
        }

        // 生成指令帧
        private void Composition_Package(byte[] data)
        {
            int count = 0;
            int len = data.Length + 1;
            byte check = 0;

            for (count = 0; count < data.Length; count++)
            {
                send_data_package[count] = data[count];
            }

            send_data_package[1] = (byte)(len - 2);
            send_data_package[2] = 0x81;

            for (count = 0; count < len - 4; count++)
            {
                check = (byte)(check ^ send_data_package[count + 3]);
            }

            send_data_package[len - 1] = check;
        }

        private void CloseComPort()
        {
            if (sp.IsOpen)
            {
                sp.Close();
            }
        }

        private bool ConfigComPort(string pName)
        {
            string oldName = sp.PortName;
            sp.PortName = pName;
            sp.BaudRate = 9600;
            sp.DataBits = 8;
            sp.Parity = System.IO.Ports.Parity.None;
            sp.StopBits = System.IO.Ports.StopBits.One;
            sp.WriteBufferSize = 1024;
            sp.ReadBufferSize = 1024;
            sp.DtrEnable = true;
            sp.RtsEnable = true;
            try
            {
                sp.Open();
                return true;
            }
            catch
            {
                sp.PortName = oldName;
                return false;
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string[] commNames = System.IO.Ports.SerialPort.GetPortNames();
            if (flagRetry == false)
            {
                flagRetry = true;
                if (--timesForRetry == 0)
                {
                    if (state == STATE.STATE_HANDSHAKE2)
                    {
                        CloseComPort();
                        pIdx++;
                        if (pIdx < commNames.Length)
                        {
                            if (ConfigComPort(commNames[pIdx]))
                            {
                                comstate(commNames[pIdx]);
                            }
                            timesForRetry = 3;
                            flagRetry = false;
                            state = STATE.STATE_HANDSHAKE1;
                        }
                        else
                        {
                            flagTransmitting = false;
                        }
                    }
                    else
                    {
                        flagTransmitting = false;
                    }
                }
                else
                {
                    if (state == STATE.STATE_HANDSHAKE2)
                    {
                        state = STATE.STATE_HANDSHAKE1;
                    }
                    flagRetry = false;
                }
            }
        }
    }
}
