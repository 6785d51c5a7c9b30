/*
 * Parses a gas-exposure record, supplied as a byte array of comma-separated text lines, and
 * renders it as display text or as CSV export lines. DecodeBlob resets state, reads the header
 * line itself, and then passes each later line, with its index and the header version, to
 * DecodeLine. DecodeLine fills the reading fields and sets _valid once the last expected line for
 * that version has been read. Reading stops there, so any further lines are ignored.
 * ToDisplayString and Export read the same fields and produce no figures unless _valid is set, so
 * DecodeBlob has to run first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using T1Lib;

namespace Tiger
{
    public class HandS
    {
        /// <summary>
        /// The header version, 1 to 3. It decides which lines the record has and whether the
        /// maximum STEL values are shown.
        /// </summary>
        private int _fileVersion;
        private string _zone;
        private DateTime _startTime;
        private int _batteryPercent;
        private float _stelAlarm;
        private float _twaAlarm;
        private string _gasName;
        private string _units;

        private DateTime _readingTime;
        private float _stelReading;
        private float _twaReading;
        /// <summary>
        /// Set only when the final line for the record's version has been decoded. It also ends
        /// DecodeBlob's read loop.
        /// </summary>
        private bool _valid;
        private string _tiger_type;
        /// <summary>
        /// STEL period in minutes and TWA period in hours. They come from header seconds, or
        /// default to 15 and 8.
        /// </summary>
        private int _stelTime;
        private int _twaTime;

        /// <summary>
        /// Only version 3 records fill these maximum-reading fields.
        /// </summary>
        private DateTime _max_readingTime;
        private float _max_stelReading;
        private float _max_twaReading;

        public HandS()
        {
            Clear();
        }

        public bool IsValid()
        {
            return _valid;
        }

        /// <summary>
        /// Resets the header and final-reading fields to their defaults, including the 15-minute
        /// and 8-hour periods, so a new decode starts from a known state.
        /// </summary>
        private void Clear()
        {
            _fileVersion = 0;
            _zone = "";
            _startTime = DateTime.MinValue;
            _batteryPercent = 0;
            _stelAlarm = 0;
            _twaAlarm = 0;
            _gasName = "";
            _units = "";
            _readingTime = DateTime.MinValue;
            _stelReading = 0;
            _twaReading = 0;
            _valid = false;
            _stelTime = 15;
            _twaTime = 8;
        }

        /// <summary>
        /// Only checks the column-header line: it needs at least three comma-separated fields, and
        /// the first must be exactly Columns. The column names themselves are not read. A failure
        /// is logged and thrown to DecodeBlob's handler.
        /// </summary>
        private void DecodeColumns(string s)
        {
            string[] parts = s.Split(new char[] { ',' });
            if (parts.Length < 3)
            {
                log.Error("Insufficient columns" + s);
                throw new Exception("Error in line 4 of hand.csv");
            }

            if (!parts[0].Equals("Columns"))
            {
                log.Error("Incorrect column " + s);
                throw new Exception("Error in line 4 of hand.csv");
            }
        }

        /// <summary>
        /// line is DecodeBlob's zero-based index, where 0 is the header, so 1 is the gas name and 2
        /// is the units line. For later indices, version adjusts the mapping before the inner
        /// switch runs.
        /// </summary>
        private void DecodeLine(int line, int version, string s)
        {
            switch (line)
            {
                case 1:
                    {
                        _gasName = s;
                        break;
                    }
                case 2:
                    {
                        string[] parts = s.Split(new char[] { ',' });

                        // The line needs a label and a value, and the label must be exactly Units.
                        // If the value has extra commas, only the second field is kept.
                        if (parts.Length < 2)
                        {
                            log.Error("Insufficient columns" + s);
                            throw new Exception("Error in line 3 of hand.csv");
                        }

                        if (!parts[0].Equals("Units"))
                        {
                            log.Error("Incorrect column" + s);
                            throw new Exception("Error in line 3 of hand.csv");
                        }

                        // One specific spelling of the unit text, compared after trimming, is
                        // replaced by the µg/m3 form. Any other value is stored as read, without
                        // trimming.
                        if (parts[1].Trim().Equals("�g/m3"))
                        {
                            _units = "µg/m3";
                        }
                        else
                        {
                            _units = parts[1];
                        }
                        break;
                    }
                default:
                    {
                        // Version 1 records have no instrument-type line, so the index is shifted
                        // up by one. Index 3 is then handled as the columns line, 4 as the reading
                        // time, and 5 as the readings, which completes the record.
                        if (version == 1)
                        {
                            {
                                line++;
                                _tiger_type = "";
                            }
                        }
                        else if (version > 1)
                        {
                            // In versions 2 and 3, index 3 holds the instrument type. The exact
                            // text TigerSelect becomes a localized label and other text is kept.
                            // Index 3 then matches no inner case.
                            if (line == 3)
                            {
                                if (s.Equals("TigerSelect"))
                                {
                                    _tiger_type = Language.Tiger_Select_Filter_Tube_Fitted;
                                }
                                else
                                {
                                    _tiger_type = s;
                                }
                            }
                        }

                        switch (line)
                        {
                            case 4:
                                {
                                    DecodeColumns(s);
                                    break;
                                }
                            case 5:
                                {
                                    // DateTime.Parse without a culture uses the current culture,
                                    // so the date text must match the PC's regional format.
                                    _readingTime = DateTime.Parse(s);
                                    break;
                                }
                            case 6:
                                {
                                    string[] parts = s.Split(new char[] { ',' });
                                    if (parts.Length < 2)
                                    {
                                        log.Error("Insufficient columns" + s);
                                        throw new Exception("Error in line 6 of hand.csv");
                                    }

                                    // Readings use the invariant culture, so a dot is the decimal
                                    // separator on any PC. For example, "12.5,3.25" gives STEL
                                    // 12.5 and TWA 3.25.
                                    _stelReading = float.Parse(parts[0], System.Globalization.NumberFormatInfo.InvariantInfo);
                                    _twaReading = float.Parse(parts[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                                    // Versions 1 and 2 end here. Version 3 goes on to read the
                                    // maximum time and maximum readings lines.
                                    if (_fileVersion < 3)
                                    {
                                        _valid = true;
                                    }
                                    break;
                                }
                            case 7:
                                {
                                    _max_readingTime = DateTime.Parse(s);
                                    break;
                                }
                            case 8:
                                {
                                    string[] parts = s.Split(new char[] { ',' });
                                    if (parts.Length < 2)
                                    {
                                        log.Error("Insufficient columns" + s);
                                        throw new Exception("Error in line 8 of hand.csv");
                                    }

                                    _max_stelReading = float.Parse(parts[0], System.Globalization.NumberFormatInfo.InvariantInfo);
                                    _max_twaReading = float.Parse(parts[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                                    // Reaching this case completes a version 3 record and stops
                                    // the read loop.
                                    _valid = true;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Any exception during decoding is logged, shown to the user in a message box, and leaves
        /// _valid false. This includes a bad tag, version, column count, number or date. Fields
        /// parsed before the failure stay set, but the output methods ignore them.
        /// </summary>
        public void DecodeBlob(byte[] blob)
        {
            Clear();
            try
            {
                StreamReader sr = new StreamReader(new MemoryStream(blob));

                int version = 0;
                int lineno = 0;
                string s;

                // The loop ends at the end of the stream or as soon as a line sets _valid. A
                // record that ends early leaves _valid false without raising an error.
                do
                {
                    s = sr.ReadLine();
                    if (s != null)
                    {
                        if (lineno == 0)
                        {
                            // split into parts
                            string[] parts = s.Split(new char[] { ',' });

                            // The header needs at least seven fields: tag, version, zone, start
                            // time, battery percent, STEL alarm and TWA alarm.
                            if (parts.Length < 7)
                            {
                                log.Error("Insufficient columns " + s);
                                throw new Exception("Error in line 1 of hand.csv");
                            }

                            if (!parts[0].Equals("HAND"))
                            {
                                log.Error("Incorrect column " + s);
                                throw new Exception("Error in line 1 of hand.csv");
                            }

                            // Only the exact texts 1, 2 or 3 are accepted, so a value such as 02,
                            // or one with spaces, is rejected.
                            if (!(parts[1].Equals("1") || parts[1].Equals("2") ||
                                     parts[1].Equals("3")))
                            {
                                throw new Exception("Unrecognised file version in line 1 of hand.csv");
                            }
                            else
                            {
                                version = int.Parse(parts[1]);
                                _fileVersion = version;
                            }

                            _zone = parts[2];
                            _startTime = DateTime.Parse(parts[3]);
                            _batteryPercent = int.Parse(parts[4]);
                            _stelAlarm = float.Parse(parts[5], System.Globalization.NumberFormatInfo.InvariantInfo);
                            _twaAlarm = float.Parse(parts[6], System.Globalization.NumberFormatInfo.InvariantInfo);

                            // The optional period fields are in seconds, and both must be present.
                            // For example, 900 and 28800 give 15 minutes and 8 hours. Integer
                            // division truncates, so 1000 gives 16. With exactly eight fields the
                            // defaults apply.
                            if (parts.Length > 8)
                            {
                                _stelTime = int.Parse(parts[7]) / 60;
                                _twaTime = int.Parse(parts[8]) / 3600;
                            }
                            else
                            {
                                _stelTime = 15;
                                _twaTime = 8;
                            }
                        }
                        else
                        {
                            DecodeLine(lineno, version, s);
                        }

                        lineno++;
                    }
                } while (s != null && !_valid);
            }
            catch (Exception ex)
            {
                log.Error("Exception process", ex);
                // The message is shown in a dialog, so a decode failure interrupts the user rather
                // than only being logged.
                CubMessageBox.Show(ex.Message, Application.ProductName);
                _valid = false;
            }
        }

        /// <summary>
        /// Builds one localized "label: value" line per field, or returns only the not-valid
        /// message. An instrument type containing Select hides the TWA alarm, time and value lines.
        /// The maximum STEL lines appear only for version 3.
        /// </summary>
        public string ToDisplayString()
        {
            if (!_valid)
            {
                return Language.Health_and_Safety_data_not_valid;
            }

            StringBuilder sb = new StringBuilder();

            if (_tiger_type.Length > 0)
            {
                sb.Append(_tiger_type + Environment.NewLine);
            }

            sb.Append(Language.Recording_Started + ": " + _startTime.ToString() + Environment.NewLine);
            sb.Append(Language.Recording_Ended + ": " + _readingTime.ToString() + Environment.NewLine);
            // Run time is the final reading time minus the header start time, printed as a
            // TimeSpan. For example, ninety minutes prints as 01:30:00.
            sb.Append(Language.Run_Time + ": " + (_readingTime - _startTime).ToString() + Environment.NewLine);
            sb.Append(Language.Gas + ": " + _gasName + Environment.NewLine);
            sb.Append(Language.STEL_Alarm + ": " + _stelAlarm.ToString() + " " + _units + Environment.NewLine);
            if (!_tiger_type.Contains("Select"))
            {
                sb.Append(Language.TWA_Alarm + ": " + _twaAlarm.ToString() + " " + _units + Environment.NewLine);
            }

            sb.Append(Language.STEL_Time + ": " + _stelTime.ToString() + " " + Language.minutes + Environment.NewLine);
            if (!_tiger_type.Contains("Select"))
            {
                sb.Append(Language.TWA_Time + ": " + _twaTime.ToString() + " " + Language.hours + Environment.NewLine);
            }

            if(_fileVersion > 2)
            {
                sb.Append(Language.Maximum_STEL_value + ": " + _max_stelReading.ToString() + " " + _units + Environment.NewLine);
                sb.Append(Language.Maximum_STEL_Time + ": " + _max_readingTime.ToString() + Environment.NewLine);
            }

            sb.Append(Language.Final_STEL_value + ": " + _stelReading.ToString() + " " + _units + Environment.NewLine);
            sb.Append(Language.Final_STEL_Time + ": " + _readingTime.ToString() + Environment.NewLine);
            if (!_tiger_type.Contains("Select"))
            {
                sb.Append(Language.TWA_value + ":  " + _twaReading.ToString() + " " + _units + Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// This writes one "label,value" line per field. It uses the same field order and the same
        /// "Select" and version rules as ToDisplayString, and adds Zone. A record with no
        /// successful decode writes nothing.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            if (!_valid)
            {
                return;
            }

            if (_tiger_type.Length > 0)
            {
                sw.WriteLine(_tiger_type);
            }
            sw.WriteLine(Language.Recording_Started + "," + GetWriteableValue(_startTime.ToString()));
            sw.WriteLine(Language.Recording_Ended + "," + GetWriteableValue(_readingTime.ToString()));
            // Run time is the only value not passed through GetWriteableValue. A TimeSpan's
            // default text contains no comma.
            sw.WriteLine(Language.Run_Time + "," + (_readingTime - _startTime).ToString());
            sw.WriteLine(Language.Zone + "," + GetWriteableValue(_zone));
            sw.WriteLine(Language.Gas + "," + GetWriteableValue(_gasName));
            // float.ToString uses the current culture, so where the decimal separator is a comma
            // the value is quoted. For example, 12,5 is written as "12,5".
            sw.WriteLine(Language.STEL_Alarm + "," + GetWriteableValue(_stelAlarm.ToString()));
            if (!_tiger_type.Contains("Select"))
            {
                sw.WriteLine(Language.TWA_Alarm + "," + GetWriteableValue(_twaAlarm.ToString()));
            }

            // The time lines carry a third field holding the unit word.
            sw.WriteLine(Language.STEL_Time + "," + GetWriteableValue(_stelTime.ToString()) + "," + Language.minutes);
            if (!_tiger_type.Contains("Select"))
            {
                sw.WriteLine(Language.TWA_Time + "," + GetWriteableValue(_twaTime.ToString()) + "," + Language.hours);
            }

            if (_fileVersion > 2)
            {
                sw.WriteLine(Language.Maximum_STEL_value + "," + GetWriteableValue(_max_stelReading.ToString()));
                sw.WriteLine(Language.Maximum_STEL_Time + "," + GetWriteableValue(_max_readingTime.ToString()));
            }

            sw.WriteLine(Language.STEL_value + "," + GetWriteableValue(_stelReading.ToString()));
            sw.WriteLine(Language.Final_STEL_Time + "," + GetWriteableValue(_readingTime.ToString()));
            if (!_tiger_type.Contains("Select"))
            {
                sw.WriteLine(Language.TWA_value + "," + GetWriteableValue(_twaReading.ToString()));
            }
        }

        /// <summary>
        /// Makes a value fit one CSV field. Null or DBNull gives an empty string, text containing a
        /// comma is wrapped in double quotes, and anything else is returned unchanged.
        /// </summary>
        private static string GetWriteableValue(object o)
        {
            if ((o == null) || (o == Convert.DBNull))
            {
                return "";
            }

            if (o.ToString().IndexOf(",") == -1)
            {
                return o.ToString();
            }
            else
            {
                return "\"" + o.ToString() + "\"";
            }
        }

        /// <summary>
        /// Shared logger for the decode and column-check errors.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(HandS));
    }
}
