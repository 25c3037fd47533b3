namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// 整机数据: everything one codeplug holds.
    /// </summary>
    public class DataApplication
    {
        /// <summary>
        /// The 32 bytes written at 0x3C0 when JmpMode is 0: the blank value.
        /// </summary>
        public static byte[] data03c0 = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                                                     0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                                                     0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                                                     0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        public DataRadioInfo dataRadioInfo = new DataRadioInfo();
        public DataChannelInfo[] dataChannelInfor = new DataChannelInfo[FormChannelInfo.channelNum];
        public DataSystemInfo dataSysInfor = new DataSystemInfo();
        public DataDTMF dataDtmf = new DataDTMF();

        public DataApplication()
        {
            // Every codeplug numbers its channels from 1.
            DataChannelInfo.counts = 0;
            for (int i = 0; i < dataChannelInfor.Length; i++)
            {
                dataChannelInfor[i] = new DataChannelInfo();
            }
        }
    }
}
