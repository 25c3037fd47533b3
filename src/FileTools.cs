/*
 * Saves the radio configuration held in a DataApplication to an XML document and loads it back.
 * save writes a root element, then the radio info, the channel list and the system settings,
 * taking element and attribute names from the name arrays below. read walks the XML node by node
 * and fills a scratch DataApplication by attribute position, not by attribute name. It copies the
 * scratch values into the caller's object only after the whole document has parsed and the root
 * name was seen. The attribute order that save writes and the indexes that read uses must
 * therefore stay in step.
 */
using System;
using System.Xml;
using System.IO;

namespace CPS_NoneDisplay.Data
{
    class FileTools
    {
        /// <summary>
        /// Index 0 is the element name and must equal the literal case label in read. Indexes 1 to
        /// 6 are attribute names, which read never looks at because it fetches attributes by
        /// position.
        /// </summary>
        String[] nodeRadioInfo = { "对讲机信息", 
                         "型号" ,
                         "序列号" ,
	                      "版本号" ,
	                      "频率范围" ,
	                      "嵌入信息" ,
                            "跳频模式"
                        };

        /// <summary>
        /// Index 0 is the per-channel element name that read matches literally, and the rest are
        /// attribute names. saveChannelInfo writes indexes 1 to 14 and then 16 and 17, so each
        /// saved channel carries 16 attributes at positions 0 to 15, the positions read expects.
        /// </summary>
        string[] nodeOfChannel = { "信道数据",
                                     "信道号" ,
                                     "接收频率" ,
	                              "发射频率" ,
	                              "亚音解码" ,
	                              "亚音编码" ,
	                              "发射功率" ,
	                              "宽窄带" ,
	                              "扫描添加" ,
	                              "繁忙锁定" ,
	                              "跳频" ,
                                    "测码",
                                    "测码1",
                                    "测码2",
                                    "测码类型",
                                    "静噪模式",
                                    "压扩",
                                    "扰频"
                                 };

        /// <summary>
        /// Holds three name groups, each with its element name at index 0 followed by attribute
        /// names: general settings (26 attributes), programmable keys (6) and the measuring-code
        /// table, of which saveSystemInfo writes the first 16 names. saveSystemInfo addresses the
        /// groups as [group][index], and read matches the three element names as literals.
        /// </summary>
        string[][] nodeOfSystemInfo = {
                                      new string[] {"系统参数",
                                                    "静噪等级",
                                                    "语音播报",
                                                    "发射超时",
                                                    "省电功能",
                                                    "扫描模式",
                                                    "新编程密码",
                                                    "编程密码",
                                                    "声控等级",
                                                    "声控延时",
                                                    "尾音消除",
                                                   "提示音",
                                                    "跳频",
                                                    "判断",
                                                    "测频跳频",
                                                    "测频模式",
                                                    "跳频类型",
                                                    "开机信道号",
                                                    "发射提示音",
                                                    "Call音",
                                                    "背光灯时间",
                                                    "开机音量",
                                                    "双守信道",
                                                    "倒地报警",
                                                    "降噪模式",
                                                    "蓝牙功能",
                                                    "一键双发功能"
                                     },
                                 new string[]{
                                                     "可编程按键",
                                                    "可编程按键1_短按",
                                                    "可编程按键1_长按",
                                                    "可编程按键2_短按",
                                                    "可编程按键2_长按",
                                                    "可编程按键3_短按",
                                                    "可编程按键3_长按"
                                             },
                                new string[]{"测频码数据",
                                                    "信道1_测频码1",
                                                    "信道1_测频码2",
                                                    "信道2_测频码1",
                                                    "信道2_测频码2",
                                                    "信道3_测频码1",
                                                    "信道3_测频码2",
                                                    "信道4_测频码1",
                                                    "信道4_测频码2",
                                                    "信道5_测频码1",
                                                    "信道5_测频码2",
                                                    "信道6_测频码1",
                                                    "信道6_测频码2",
                                                    "信道7_测频码1",
                                                    "信道7_测频码2",
                                                    "信道8_测频码1",
                                                    "信道8_测频码2",
                                                    "信道9_测频码1",
                                                    "信道9_测频码2",
                                                    "信道10_测频码1",
                                                    "信道10_测频码2",
                                                    "信道11_测频码1",
                                                    "信道11_测频码2",
                                                    "信道12_测频码1",
                                                    "信道12_测频码2",
                                                    "信道13_测频码1",
                                                    "信道13_测频码2",
                                                    "信道14_测频码1",
                                                    "信道14_测频码2",
                                                    "信道15_测频码1",
                                                    "信道15_测频码2",
                                                    "信道16_测频码1",
                                                    "信道16_测频码2"
                                            }
                                     };

        /// <summary>
        /// Root element name: save opens the document with it, and read treats a document as
        /// supported only if some node carries this name. A file with any other root loads as a
        /// failure even when every section inside it is well formed.
        /// </summary>
        private const string theNameOfCompany = "AT";
        /// <summary>
        /// Writes the whole configuration to the stream and returns true if every write finished
        /// without an exception, false otherwise; a failure can leave a partial document in the
        /// stream because nothing is rolled back. The caller keeps ownership of the stream, since
        /// CloseOutput is left at its default and closing the writer does not close the stream.
        /// </summary>
        public bool save(Stream path, DataApplication dat)
        {
            bool bRet = false;
            // Indentation and one attribute per line only make the file easier to read by eye;
            // read parses the attributes the same way in either layout.
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = true;
            XmlWriter xWri = XmlWriter.Create(path, settings);
            try
            {
                xWri.WriteStartDocument();
                xWri.WriteStartElement(theNameOfCompany);         //开始节点

                // The three sections go out in a fixed order, but read picks them out by element
                // name, so their order only affects how the file looks.
                saveRadioInfo(xWri, dat.dataRadioInfo);

                saveChannelInfo(xWri, dat.dataChannelInfor);

                saveSystemInfo(xWri, dat.dataSysInfor);
                bRet = true;
            }
            catch
            {
                // Any exception from the helpers lands here and becomes a false result, for
                // example a null string reaching TrimEnd or a channel array shorter than
                // FormChannelInfo.channelNum.
                bRet = false;
            }
            // Close flushes the output and also ends the root element, which no call above closes
            // explicitly.
            xWri.Close();
            return bRet;
        }

        /// <summary>
        /// Writes one element with no content, so it comes out self-closing. It holds Model,
        /// SerialNumber, SoftwareVersion, FrequencyBand, Embeddedinformation and JmpFreq at
        /// attribute positions 0 to 5, the positions read uses to restore them.
        /// </summary>
        private void saveRadioInfo(XmlWriter xWri, DataRadioInfo dat)
        {
            xWri.WriteStartElement(nodeRadioInfo[0]);

            xWri.WriteAttributeString(nodeRadioInfo[1],Convert.ToString(dat.Model));
            
            // Trailing NUL characters are stripped, so a fixed-size buffer such as "AB12\0\0\0" is
            // saved as "AB12"; read stores the trimmed text as it is.
            xWri.WriteAttributeString(nodeRadioInfo[2],dat.SerialNumber.TrimEnd('\0'));

            xWri.WriteAttributeString(nodeRadioInfo[3],Convert.ToString(dat.SoftwareVersion));
            
            xWri.WriteAttributeString(nodeRadioInfo[4],Convert.ToString(dat.FrequencyBand));
            
            xWri.WriteAttributeString(nodeRadioInfo[5],Convert.ToString(dat.Embeddedinformation.TrimEnd('\0')));

            xWri.WriteAttributeString(nodeRadioInfo[6], Convert.ToString(dat.JmpFreq));

            xWri.WriteEndElement();

        }

        private void saveChannelInfo(XmlWriter xWri, DataChannelInfo[] dat)
        {
            // No case in read matches this list element; it only groups the channel elements
            // beneath it.
            xWri.WriteStartElement("信道参数列表");
            // The count comes from FormChannelInfo.channelNum rather than dat.Length, so dat needs
            // at least that many entries; a shorter array throws and save reports false.
            for (int i = 0; i < FormChannelInfo.channelNum; i++)
            {
                xWri.WriteStartElement(nodeOfChannel[0]);

                // ChannelID is written as plain text; on reload it does not choose the slot,
                // because read fills slots in document order.
                xWri.WriteAttributeString(nodeOfChannel[1], Convert.ToString(dat[i].ChannelID));
            
            xWri.WriteAttributeString(nodeOfChannel[2], Convert.ToString(dat[i].RxFreq));
            
            xWri.WriteAttributeString(nodeOfChannel[3], Convert.ToString(dat[i].TxFreq));
            
            xWri.WriteAttributeString(nodeOfChannel[4], Convert.ToString(dat[i].RxCtsDcs));
            
            xWri.WriteAttributeString(nodeOfChannel[5], Convert.ToString(dat[i].TxCtsDcs));

            xWri.WriteAttributeString(nodeOfChannel[6], Convert.ToString(dat[i].PowerMode));

            xWri.WriteAttributeString(nodeOfChannel[7], Convert.ToString(dat[i].BandWide));

            xWri.WriteAttributeString(nodeOfChannel[8], Convert.ToString(dat[i].ScanAdd));

            xWri.WriteAttributeString(nodeOfChannel[9], Convert.ToString(dat[i].BusyLock));

            xWri.WriteAttributeString(nodeOfChannel[10], Convert.ToString(dat[i].JmpFreq));

            xWri.WriteAttributeString(nodeOfChannel[11], Convert.ToString(dat[i].Test_Code));

            xWri.WriteAttributeString(nodeOfChannel[12], Convert.ToString(dat[i].Frequency_measuring_code_1));

            xWri.WriteAttributeString(nodeOfChannel[13], Convert.ToString(dat[i].Frequency_measuring_code_2));

            xWri.WriteAttributeString(nodeOfChannel[14], Convert.ToString(dat[i].Test_Code_Type));

            // Compand and Scram use name indexes 16 and 17 but land at attribute positions 14 and
            // 15, right after Test_Code_Type, which is where read looks for them.
            xWri.WriteAttributeString(nodeOfChannel[16], Convert.ToString(dat[i].Compand));

            xWri.WriteAttributeString(nodeOfChannel[17], Convert.ToString(dat[i].Scram));
            xWri.WriteEndElement();
            }
            xWri.WriteEndElement();
        }

        /// <summary>
        /// Writes a wrapper element holding three child elements: general settings, programmable
        /// keys and the measuring-code table. The attributes of each child are positional, so read
        /// depends on exactly this order within each child.
        /// </summary>
        private void saveSystemInfo(XmlWriter xWri, DataSystemInfo dat)
        {
            // Like the channel list wrapper, this element name is matched by no case in read.
            xWri.WriteStartElement("系统参数配置信息");

            xWri.WriteStartElement(nodeOfSystemInfo[0][0]);

            xWri.WriteAttributeString(nodeOfSystemInfo[0][1], Convert.ToString(dat.Sql));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][2], Convert.ToString(dat.Voice));
            
            xWri.WriteAttributeString(nodeOfSystemInfo[0][3], Convert.ToString(dat.ToT));
            
            xWri.WriteAttributeString(nodeOfSystemInfo[0][4], Convert.ToString(dat.Save));
 
            xWri.WriteAttributeString(nodeOfSystemInfo[0][5], Convert.ToString(dat.Scanmode));
            
            // Both password strings are NUL-trimmed like the radio strings, and read does not put
            // the NULs back.
            xWri.WriteAttributeString(nodeOfSystemInfo[0][6], Convert.ToString(dat.ProgramPwd.TrimEnd('\0')));
      
            xWri.WriteAttributeString(nodeOfSystemInfo[0][7], Convert.ToString(dat.OptPwd.TrimEnd('\0')));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][8], Convert.ToString(dat.VoxLv));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][9], Convert.ToString(dat.VoxDelay));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][10], Convert.ToString(dat.Tail));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][11], Convert.ToString(dat.Beep));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][12], Convert.ToString(dat.JmpMode));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][13], Convert.ToString(dat.Pd));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][14], Convert.ToString(dat.Testjump));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][15], Convert.ToString(dat.Testmode));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][16], Convert.ToString(dat.FHType));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][17], Convert.ToString(dat.PowerCh));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][18], Convert.ToString(dat.LaunchEndTone));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][19], Convert.ToString(dat.CallVoice));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][20], Convert.ToString(dat.BackLight));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][21], Convert.ToString(dat.BootVolume));


            xWri.WriteAttributeString(nodeOfSystemInfo[0][22], Convert.ToString(dat.DualwatchCh));
       
            xWri.WriteAttributeString(nodeOfSystemInfo[0][23], Convert.ToString(dat.Alarm));


            xWri.WriteAttributeString(nodeOfSystemInfo[0][24], Convert.ToString(dat.DenoiseMode));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][25], Convert.ToString(dat.Bluetooth));

            xWri.WriteAttributeString(nodeOfSystemInfo[0][26], Convert.ToString(dat.DoubleShot));

            xWri.WriteEndElement();

            // Short and long press actions for three keys go out at positions 0 to 5 in PF1, PF2,
            // PF3 order, short before long, which matches read's mapping.
            xWri.WriteStartElement(nodeOfSystemInfo[1][0]);

            xWri.WriteAttributeString(nodeOfSystemInfo[1][1], Convert.ToString(dat.PF1Short));

            xWri.WriteAttributeString(nodeOfSystemInfo[1][2], Convert.ToString(dat.PF1Long));

            xWri.WriteAttributeString(nodeOfSystemInfo[1][3], Convert.ToString(dat.PF2Short));

            xWri.WriteAttributeString(nodeOfSystemInfo[1][4], Convert.ToString(dat.PF2Long));

            xWri.WriteAttributeString(nodeOfSystemInfo[1][5], Convert.ToString(dat.PF3Short));

            xWri.WriteAttributeString(nodeOfSystemInfo[1][6], Convert.ToString(dat.PF3Long));

            xWri.WriteEndElement();

            xWri.WriteStartElement(nodeOfSystemInfo[2][0]);
            // Table entry i is written under name i+1, so entries pair up by channel: i = 0 and 1
            // become 信道1_测频码1 and 信道1_测频码2, and i = 15 becomes 信道8_测频码2.
            // Frequency_Measuring_Code_Table must hold at least 16 entries.
            for (int i = 0; i < 16; i++)
            {
                xWri.WriteAttributeString(nodeOfSystemInfo[2][i+1], Convert.ToString(dat.Frequency_Measuring_Code_Table[i]));
            }
            xWri.WriteEndElement();


            // Closes the wrapper element opened at the top of this method.
            xWri.WriteEndElement();
        }

        /// <summary>
        /// Loads the file at path into dat and returns true only when the document parsed without
        /// an exception and the root name matched theNameOfCompany. Every value is collected in a
        /// scratch object first, so a parse failure leaves dat as it was.
        /// </summary>
        public bool read(String path, DataApplication dat)
        {
            // A fresh DataApplication acts as the staging area. Fields the file never mentions
            // keep this object's initial values, and those in the copy list below still overwrite
            // dat.
            DataApplication datTmp = new DataApplication();
            XmlReader xRead = null;
            try
            {
                // Index of the next channel slot to fill; it advances once per 信道数据 element.
                int nChannelNum = 0;
                // Set when the root name is seen; while it stays false nothing is copied to dat.
                bool bSupport = false;
                xRead = XmlReader.Create(path);
                // Every node, including end tags, whitespace and the declaration, passes through
                // the switch by Name. The elements save writes are attribute-only and therefore
                // self-closing, so only the root appears twice, which just sets bSupport again. An
                // element with a separate end tag would re-enter its case with no attributes, and
                // the index lookup would throw.
                while (xRead.Read())
                {
                    switch (xRead.Name)
                    {
                        case theNameOfCompany:
                            {
                                bSupport = true;
                               break;
                            }
                        case "对讲机信息":
                            {
                                // Attributes are taken by position 0 to 5, so the order
                                // saveRadioInfo writes them in is the file format. A missing
                                // attribute, or a Model, FrequencyBand or JmpFreq that is not an
                                // integer, throws and read returns false.
                                datTmp.dataRadioInfo.Model = Int32.Parse(xRead.GetAttribute(0));
                              
                                datTmp.dataRadioInfo.SerialNumber = xRead.GetAttribute(1);
                               
                                datTmp.dataRadioInfo.SoftwareVersion = xRead.GetAttribute(2);
                             
                                datTmp.dataRadioInfo.FrequencyBand = Int32.Parse(xRead.GetAttribute(3));

                                datTmp.dataRadioInfo.Embeddedinformation = xRead.GetAttribute(4);

                                datTmp.dataRadioInfo.JmpFreq = Int32.Parse(xRead.GetAttribute(5));

                                break;
                               
                            }

                        // Fills the next slot in document order. More channel elements than slots
                        // in dataChannelInfor push the index past the end of the array, which
                        // throws, and read returns false.
                        case "信道数据":
                            {
                                datTmp.dataChannelInfor[nChannelNum].ChannelID = xRead.GetAttribute(0);
                                datTmp.dataChannelInfor[nChannelNum].RxFreq = xRead.GetAttribute(1);
                                datTmp.dataChannelInfor[nChannelNum].TxFreq = xRead.GetAttribute(2);
                                datTmp.dataChannelInfor[nChannelNum].RxCtsDcs = xRead.GetAttribute(3);
                                datTmp.dataChannelInfor[nChannelNum].TxCtsDcs = xRead.GetAttribute(4);
                                datTmp.dataChannelInfor[nChannelNum].PowerMode = Int32.Parse(xRead.GetAttribute(5));
                                datTmp.dataChannelInfor[nChannelNum].BandWide = Int32.Parse(xRead.GetAttribute(6));
                                datTmp.dataChannelInfor[nChannelNum].ScanAdd = Int32.Parse(xRead.GetAttribute(7));
                                datTmp.dataChannelInfor[nChannelNum].BusyLock = Int32.Parse(xRead.GetAttribute(8));
                                datTmp.dataChannelInfor[nChannelNum].JmpFreq = Int32.Parse(xRead.GetAttribute(9));
                                datTmp.dataChannelInfor[nChannelNum].Test_Code = Int32.Parse(xRead.GetAttribute(10));
                                datTmp.dataChannelInfor[nChannelNum].Frequency_measuring_code_1 = xRead.GetAttribute(11);
                                datTmp.dataChannelInfor[nChannelNum].Frequency_measuring_code_2 = xRead.GetAttribute(12);
                                datTmp.dataChannelInfor[nChannelNum].Test_Code_Type = Int32.Parse(xRead.GetAttribute(13));

                                // Positions 14 and 15 may be absent in shorter files, and each
                                // missing one becomes 0 instead of failing the load; a value that
                                // is present but not an integer still throws.
                                if (xRead.AttributeCount > 14)
                                {
                                    datTmp.dataChannelInfor[nChannelNum].Compand = Int32.Parse(xRead.GetAttribute(14));
                                }
                                else
                                {
                                    datTmp.dataChannelInfor[nChannelNum].Compand = 0;
                                }
                            

                                if (xRead.AttributeCount > 15)
                                {
                                    datTmp.dataChannelInfor[nChannelNum].Scram = Int32.Parse(xRead.GetAttribute(15));
                                }
                                else
                                {
                                    datTmp.dataChannelInfor[nChannelNum].Scram = 0;
                                }
                                

                                nChannelNum++;                                
                                break;
                            }

                        // Positions 0 to 16 are required and must parse. Positions 17 to 25 are
                        // optional, each guarded by its own try, so one bad or missing value falls
                        // back to its default without stopping the others.
                        case "系统参数":
                            {
                                datTmp.dataSysInfor.Sql = Int32.Parse(xRead.GetAttribute(0));
                                datTmp.dataSysInfor.Voice = Int32.Parse(xRead.GetAttribute(1));  
                                datTmp.dataSysInfor.ToT = Int32.Parse(xRead.GetAttribute(2));
                                datTmp.dataSysInfor.Save = Int32.Parse(xRead.GetAttribute(3));
                                datTmp.dataSysInfor.Scanmode =Int32.Parse(xRead.GetAttribute(4));
                                datTmp.dataSysInfor.ProgramPwd = xRead.GetAttribute(5);
                                datTmp.dataSysInfor.OptPwd = xRead.GetAttribute(6);
                                datTmp.dataSysInfor.VoxLv = Int32.Parse(xRead.GetAttribute(7));
                                datTmp.dataSysInfor.VoxDelay = Int32.Parse(xRead.GetAttribute(8));
                                datTmp.dataSysInfor.Tail = Int32.Parse(xRead.GetAttribute(9));
                                datTmp.dataSysInfor.Beep = Int32.Parse(xRead.GetAttribute(10));
                                datTmp.dataSysInfor.JmpMode =Int32.Parse(xRead.GetAttribute(11));
                                datTmp.dataSysInfor.Pd =Int32.Parse(xRead.GetAttribute(12));
                                datTmp.dataSysInfor.Testjump =Int32.Parse(xRead.GetAttribute(13));
                                datTmp.dataSysInfor.Testmode =Int32.Parse(xRead.GetAttribute(14));
                                datTmp.dataSysInfor.FHType =Int32.Parse(xRead.GetAttribute(15));
                                datTmp.dataSysInfor.PowerCh =Int32.Parse(xRead.GetAttribute(16));

                                // GetAttribute past the attribute count throws, and Int32.Parse
                                // throws on null or non-numeric text; in either case the default
                                // is used. The defaults differ per field: 1 for LaunchEndTone and
                                // BackLight, 4 for BootVolume, 5 for DualwatchCh and 0 for the
                                // rest.
                                try
                                {
                                    datTmp.dataSysInfor.LaunchEndTone = Int32.Parse(xRead.GetAttribute(17));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.LaunchEndTone = 1;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.CallVoice = Int32.Parse(xRead.GetAttribute(18));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.CallVoice = 0;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.BackLight = Int32.Parse(xRead.GetAttribute(19));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.BackLight = 1;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.BootVolume = Int32.Parse(xRead.GetAttribute(20));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.BootVolume = 4;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.DualwatchCh = Int32.Parse(xRead.GetAttribute(21));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.DualwatchCh =5;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.Alarm = Int32.Parse(xRead.GetAttribute(22));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.Alarm = 0;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.DenoiseMode = Int32.Parse(xRead.GetAttribute(23));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.DenoiseMode = 0;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.Bluetooth = Int32.Parse(xRead.GetAttribute(24));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.Bluetooth = 0;
                                }

                                try
                                {
                                    datTmp.dataSysInfor.DoubleShot = Int32.Parse(xRead.GetAttribute(25));
                                }
                                catch (Exception)
                                {
                                    datTmp.dataSysInfor.DoubleShot = 0;
                                }
                                break;
                            }

                        // The six key actions come back in the order saveSystemInfo wrote them,
                        // and all six are required integers.
                        case "可编程按键":
                            {
                                datTmp.dataSysInfor.PF1Short = Int32.Parse(xRead.GetAttribute(0));
                                datTmp.dataSysInfor.PF1Long = Int32.Parse(xRead.GetAttribute(1));
                                datTmp.dataSysInfor.PF2Short = Int32.Parse(xRead.GetAttribute(2));
                                datTmp.dataSysInfor.PF2Long = Int32.Parse(xRead.GetAttribute(3));
                                datTmp.dataSysInfor.PF3Short = Int32.Parse(xRead.GetAttribute(4));
                                datTmp.dataSysInfor.PF3Long = Int32.Parse(xRead.GetAttribute(5));
                                break;
                            }


                        case "测频码数据":
                            {
                                // Exactly 16 attributes are expected, with position i going to
                                // table entry i; fewer make GetAttribute throw, and the whole load
                                // fails.
                                for (int i = 0; i < 16; i++)
                                {
                                    datTmp.dataSysInfor.Frequency_Measuring_Code_Table[i]=xRead.GetAttribute(i);
                                }
                           
                                break;
                            }

                        default:
                            break;
                    }
                }
                // Closes the reader on the success path; the catch below closes it on failure.
                xRead.Close();
                // Only a document whose root name matched reaches dat. Otherwise the parsed values
                // are discarded and false is returned with dat unchanged.
                if (bSupport)
                {
                    dat.dataRadioInfo.Model = datTmp.dataRadioInfo.Model;
                    dat.dataRadioInfo.SerialNumber = datTmp.dataRadioInfo.SerialNumber;
                    dat.dataRadioInfo.SoftwareVersion = datTmp.dataRadioInfo.SoftwareVersion;
                    dat.dataRadioInfo.FrequencyBand = datTmp.dataRadioInfo.FrequencyBand;
                    dat.dataRadioInfo.JmpFreq = datTmp.dataRadioInfo.JmpFreq;
                    dat.dataRadioInfo.Embeddedinformation = datTmp.dataRadioInfo.Embeddedinformation;
                    // All FormChannelInfo.channelNum slots are copied, not just the nChannelNum
                    // that were read. A file with fewer channels therefore overwrites dat's
                    // remaining channels with the scratch object's initial values.
                    for (int i = 0; i < FormChannelInfo.channelNum;i++)
                    {
                        dat.dataChannelInfor[i].ChannelID = datTmp.dataChannelInfor[i].ChannelID;
                        dat.dataChannelInfor[i].RxFreq = datTmp.dataChannelInfor[i].RxFreq;
                        dat.dataChannelInfor[i].TxFreq = datTmp.dataChannelInfor[i].TxFreq;
                        dat.dataChannelInfor[i].RxCtsDcs = datTmp.dataChannelInfor[i].RxCtsDcs;
                        dat.dataChannelInfor[i].TxCtsDcs = datTmp.dataChannelInfor[i].TxCtsDcs;
                        dat.dataChannelInfor[i].PowerMode = datTmp.dataChannelInfor[i].PowerMode;
                        dat.dataChannelInfor[i].BandWide = datTmp.dataChannelInfor[i].BandWide;
                        dat.dataChannelInfor[i].ScanAdd = datTmp.dataChannelInfor[i].ScanAdd;
                        dat.dataChannelInfor[i].BusyLock = datTmp.dataChannelInfor[i].BusyLock;
                        dat.dataChannelInfor[i].JmpFreq = datTmp.dataChannelInfor[i].JmpFreq;
                        dat.dataChannelInfor[i].Test_Code = datTmp.dataChannelInfor[i].Test_Code;
                        dat.dataChannelInfor[i].Frequency_measuring_code_1 = datTmp.dataChannelInfor[i].Frequency_measuring_code_1;
                        dat.dataChannelInfor[i].Frequency_measuring_code_2 = datTmp.dataChannelInfor[i].Frequency_measuring_code_2;
                        dat.dataChannelInfor[i].Test_Code_Type = datTmp.dataChannelInfor[i].Test_Code_Type;
                        dat.dataChannelInfor[i].Compand = datTmp.dataChannelInfor[i].Compand;
                        dat.dataChannelInfor[i].Scram = datTmp.dataChannelInfor[i].Scram;

                    }
                    // System fields are copied one by one into dat's existing dataSysInfor. A new
                    // field added to the file format must also be added to this list, or it never
                    // reaches dat.
                    dat.dataSysInfor.Sql = datTmp.dataSysInfor.Sql;
                    dat.dataSysInfor.JmpMode = datTmp.dataSysInfor.JmpMode;
                    dat.dataSysInfor.Pd = datTmp.dataSysInfor.Pd;
                    dat.dataSysInfor.Voice = datTmp.dataSysInfor.Voice;
                    dat.dataSysInfor.ToT = datTmp.dataSysInfor.ToT;
                    dat.dataSysInfor.Save = datTmp.dataSysInfor.Save;
                    dat.dataSysInfor.Scanmode = datTmp.dataSysInfor.Scanmode;
                    dat.dataSysInfor.ProgramPwd = datTmp.dataSysInfor.ProgramPwd;
                    dat.dataSysInfor.OptPwd = datTmp.dataSysInfor.OptPwd;
                    dat.dataSysInfor.Tail = datTmp.dataSysInfor.Tail;
                    dat.dataSysInfor.Beep = datTmp.dataSysInfor.Beep;
                    dat.dataSysInfor.VoxLv = datTmp.dataSysInfor.VoxLv;
                    dat.dataSysInfor.VoxDelay = datTmp.dataSysInfor.VoxDelay;
                    dat.dataSysInfor.Testjump = datTmp.dataSysInfor.Testjump;
                    dat.dataSysInfor.Testmode = datTmp.dataSysInfor.Testmode;
                    dat.dataSysInfor.FHType = datTmp.dataSysInfor.FHType;
                    dat.dataSysInfor.PowerCh = datTmp.dataSysInfor.PowerCh;
                    dat.dataSysInfor.LaunchEndTone = datTmp.dataSysInfor.LaunchEndTone;
                    dat.dataSysInfor.CallVoice = datTmp.dataSysInfor.CallVoice;
                    dat.dataSysInfor.BackLight = datTmp.dataSysInfor.BackLight;
                    dat.dataSysInfor.BootVolume = datTmp.dataSysInfor.BootVolume;
                    dat.dataSysInfor.DualwatchCh = datTmp.dataSysInfor.DualwatchCh;
                    dat.dataSysInfor.Alarm = datTmp.dataSysInfor.Alarm;
                    dat.dataSysInfor.DenoiseMode = datTmp.dataSysInfor.DenoiseMode;
                    dat.dataSysInfor.Bluetooth = datTmp.dataSysInfor.Bluetooth;
                    dat.dataSysInfor.DoubleShot = datTmp.dataSysInfor.DoubleShot;
                    dat.dataSysInfor.PF1Short = datTmp.dataSysInfor.PF1Short;
                    dat.dataSysInfor.PF1Long = datTmp.dataSysInfor.PF1Long;
                    dat.dataSysInfor.PF2Short = datTmp.dataSysInfor.PF2Short;
                    dat.dataSysInfor.PF2Long = datTmp.dataSysInfor.PF2Long;
                    dat.dataSysInfor.PF3Short = datTmp.dataSysInfor.PF3Short;
                    dat.dataSysInfor.PF3Long = datTmp.dataSysInfor.PF3Long;
                    // Copies the 16 measuring codes into dat's existing table instead of replacing
                    // the array reference.
                    Array.Copy(datTmp.dataSysInfor.Frequency_Measuring_Code_Table, dat.dataSysInfor.Frequency_Measuring_Code_Table, 16);
                }
                return bSupport;
            }
            catch (Exception)
            {
                // xRead is still null if XmlReader.Create itself threw, for example on a missing
                // file; otherwise the reader is closed before failure is reported.
                if (xRead != null)
                {
                    xRead.Close();
                }
                return false;
            }
        }
    }
}
