/*
 * Converts test codes between text and a 12-byte form, with type choosing the layout: 0 for a
 * little-endian tenths value, 1 and 2 for a CommonFuncticon code with its first three bytes
 * reversed, and 3 for raw hex. ExplainTextCode decodes and LoadTextCode encodes, so both must
 * agree on each type's layout.
 */
using System;
using System.Collections.Generic;

namespace CPS_NoneDisplay.Data
{
    class ProcessTestCode
    {
        /// <summary>
        /// Parses code as hex pairs into 12 bytes, ignoring an odd trailing digit; at most 24
        /// digits fit. Unknown types give an empty string.
        /// </summary>
        public static string ExplainTextCode(int type, string code)
        {
            string strRet;
            byte[] datTmp = new byte[12];

            for (int i = 0; i < (code.Length / 2); i++)
            {
                datTmp[i] = Convert.ToByte(code.Substring(2 * i, 2), 16);
            }   
            if (0 == type)
            {
                byte[] dat2=new byte[4];
                Array.Copy(datTmp, dat2, 4);
                strRet = explainCTCSSType(dat2);
            }
            else if (1 == type || 2 == type)
            {
                byte[]  dat3 = new byte[3];
                Array.Copy(datTmp,0,dat3,0,3);
                byte tmp1 = dat3[0];
                byte tmp2 = dat3[1];
                byte tmp3 = dat3[2];
                dat3[0] = tmp3;
                dat3[1] = tmp2;
                dat3[2] = tmp1;
                strRet = CommonFuncticon.octal_code_process(dat3);
            }
            else if (3 == type)
            {
                strRet = code;
            }
            else
                strRet = "";
            return strRet;
        }  

        /// <summary>
        /// Reads bytes 0 to 2 as little-endian tenths: 7A 03 00 gives 890, shown as "89.0". Values
        /// above 260.0, such as the FF FF 00 that LoadTextCode writes for off (6553.5), show as
        /// "None" in English and "无" otherwise.
        /// </summary>
        private static string explainCTCSSType(byte[] dat)
        {
            Int32 intTmp = dat[2];
            intTmp = (intTmp << 8) | (dat[1]);
            intTmp = (intTmp << 8) | (dat[0]);
            double dblTmp = intTmp / 10.0;
            if (dblTmp > 260.0)
            {
                if (FormMain.GetLang() == "English")
                {
                    return "None";
                }
                else
                {
                    return "无";
                }
            }
           return dblTmp.ToString("F1");
        }

        /// <summary>
        /// Bytes that are not set stay 0. Types 1 and 2 encode only five-character strings starting
        /// with D and ending with N or I; anything else leaves all zeros.
        /// </summary>
        public static byte[] LoadTextCode(string str, int type)
        {
           byte[] dat = new byte[12];
           if (0 == type)
           {
               Array.Copy(caculateTestCodeCTCDCS(str), 0, dat, 0, 2);
           }
           else if (1 == type || 2 == type)
           {
               if (5 == str.Length)
               {
                   if (('D' == str[0] || 'd' == str[0]))
                   {
                       if (('N' == str[4] || 'n' == str[4]))
                       {
                           Array.Copy(CommonFuncticon.caculateFMnormalcode(str, 0), 0, dat, 0, 3);
                       }
                       else if (('I' == str[4] || 'i' == str[4]))
                       {
                           Array.Copy(CommonFuncticon.caculateFMnormalcode(str, 1), 0, dat, 0, 3);
                       }
                       byte tmp1 = dat[0];
                       byte tmp2 = dat[1];
                       byte tmp3 = dat[2];
                       dat[0] = tmp3;
                       dat[1] = tmp2;
                       dat[2] = tmp1;
                   }
               }
           }
           else if (3 == type)
           {
               // Pads to 24 hex digits, so "A1" becomes A1 followed by 11 zero bytes; input must
               // not exceed 24 digits.
               string strTmp = str.PadRight(24, '0');
               for (int i = 0; i < (strTmp.Length / 2); i++)
               {
                   dat[i] = Convert.ToByte(strTmp.Substring(i * 2, 2), 16);
               }  
           }
           else
           {
               string strTmp = str.PadRight(24, '0');
               for (int i = 0; i < (strTmp.Length / 2); i++)
               {
                   dat[i] = Convert.ToByte(strTmp.Substring(i * 2, 2), 16);
               }  
           }
               return dat;
        }

        /// <summary>
        /// Drops the character two places from the end, taken as the decimal point, and stores the
        /// rest as a little-endian UInt16: "88.5" becomes 885, stored as bytes 75 03. The listed
        /// off words give FF FF.
        /// </summary>
        private static byte[] caculateTestCodeCTCDCS(string strDat)
        {
            byte[] dat = new byte[2];
            if (strDat != "OFF" && strDat != "Off" && strDat != "关" && strDat != "无" && strDat != "None"  && strDat != "")
            {
                int pointIndex = strDat.Length - 2;
                strDat = strDat.Remove(pointIndex, 1);
                UInt16 tmp = UInt16.Parse(strDat);
                dat[0] = (byte)(tmp);
                dat[1] = (byte)(tmp >> 8);
            }
            else
            {
                dat[0] = 0xFF;
                dat[1] = 0xFF;
            }
            return dat;
        }
    }
}
