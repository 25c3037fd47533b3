/*
 * Plain holder for radio-level data: model, serial number, software version, frequency band and
 * two integer flags. No setter checks or changes its input, and every field keeps its initializer
 * value until a caller assigns it.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay.Data
{
    public class DataRadioInfo
    {
        private int model = 0;
        public int Model
        {
            get { return model; }
            set { model = value; }
        }

        private String serialNumber = "";
        public String SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        private String softwareVersion = "";
        public String SoftwareVersion
        {
            get { return softwareVersion; }
            set { softwareVersion = value; }
        }
        private int frequencyBand = 0;
        public int FrequencyBand
        {
            get { return frequencyBand; }
            set { frequencyBand = value; }
        }

        /// <summary>
        /// Stored as given; a new instance starts with an empty string, not null.
        /// </summary>
        private String embeddedinformation = "";
        public String Embeddedinformation
        {
            get { return embeddedinformation; }
            set { embeddedinformation = value; }
        }

        private int jmpFreq = 0;
        public int JmpFreq
        {
            get { return jmpFreq; }
            set { jmpFreq = value; }
        }
        private int emb = 0;
        public int Emb
        {
            get { return emb; }
            set { emb = value; }
        }
        /// <summary>
        /// Empty constructor; a new instance's starting state comes entirely from the field
        /// initializers above, so changing a default means editing those initializers.
        /// </summary>
        public DataRadioInfo()
        {

        }
    }
}
