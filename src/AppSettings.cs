/*
 * Holds the application's shared static state and helpers: folder and file paths built from
 * LogFolder and ConfigFolder, device and pump settings, unit tables, and the enums used across the
 * program. The log writers stamp each line with dateTimeString and append it as UTF-8 text. The
 * comm and abstract writers send their own failures to writeErrorLogToFile. The volume and
 * flow-rate formatters rescale a value by powers of 1000 until it lies in [1, 1000), then truncate
 * or round it up to thousandths and print it through getFormattedValueString and the unit-casing
 * helpers. The combo-box index helpers follow the order of the unit tables at the end of the
 * class.
 */
namespace TorsaZa
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using static TorsaZa.AppSettings;

    static class AppSettings
    {
        /// <summary>
        /// Tolerance for isInteger: a value within 1e-8 of its nearest whole number counts as an
        /// integer, so 2.000000001 passes while 2.0001 does not.
        /// </summary>
        private const double EPSILON = 1E-08;
        /// <summary>
        /// The one-argument localizedFileName reads this field: with English it tries a file ending
        /// in _en.txt first.
        /// </summary>
        public static Language LanguageCode = Language.Chinese;
        /// <summary>
        /// Encoding.Default is the ANSI code page on .NET Framework but UTF-8 on .NET Core and
        /// later; the log writers below encode as UTF-8 whatever this holds.
        /// </summary>
        public static Encoding SystemEncoding = Encoding.Default;
        /// <summary>
        /// These are relative paths, so they resolve against the process's current working
        /// directory rather than the executable's folder.
        /// </summary>
        public static string ConfigFolder = @".\config";
        public static string LogFolder = @".\log";
        public static string systemIniFile = "system.ini";
        public static string configFile = "product_config.txt";
        public static string commLogFile = "commLog.txt";
        public static string errorLogFile = "errorLog.txt";
        public static string abstractFile = "abstract.txt";
        public const string testReportTemplateFolder = "template";
        public const string testReportTemplateFilename = "test_report";
        public const string testReportFolder = "CalraNixSystemTest";
        public const string testReportFilename = "510360AZ1403";
        /// <summary>
        /// 65535 sets the low 16 bits.
        /// </summary>
        public const uint autoTestMaskDef = 65535u;
        /// <summary>
        /// Static field initializers run in textual order, so LogFolder and ConfigFolder are
        /// already set here. These paths are composed once, and assigning LogFolder later does not
        /// change them, although the log writers still create LogFolder itself on every call.
        /// </summary>
        public static string testLogFilePath = LogFolder + @"\testlog.txt";
        public static string configFilePath = ConfigFolder + @"\" + configFile;
        public static string commLogFilePath = LogFolder + @"\" + commLogFile;
        public static string errorLogFilePath = LogFolder + @"\" + errorLogFile;
        public static string abstractFilePath = LogFolder + @"\" + abstractFile;
        public static string autoTestMaskStr = @"AutoTestMask";
        public static string gdSerialModelName = @"GDxxx_CFxxx";
        public static string gfSerialModelName = @"GFxxx_CLxxx";
        public static string gsSerialModelName = @"GSxxx_CJxxx";
        public static LocalDateTime systemDateTime { get; set; }
        public static Language languageSetting { get; set; }
        public static string strLineEnd = Environment.NewLine;

        public static bool isInteger(double value)
        {
            // Compares against the nearest whole number, so a value just below an integer, such as
            // 2.999999999, counts as well as one slightly above.
            return Math.Abs(value - Math.Round(value)) < EPSILON;
        }

        public static string getApplicationFolder()
        {
            // Personal is the user's Documents folder. The report folder is created beneath it on
            // first use, so callers can write into the returned path at once.
            string strAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            strAppFolder = String.Format("{0}\\{1}", strAppFolder, testReportFolder);
            if (!Directory.Exists(strAppFolder))
            {
                Directory.CreateDirectory(strAppFolder);
                Console.WriteLine(@"Config directory created: " + strAppFolder);
            }

            // Forward slashes become backslashes only in the returned string; the existence check
            // and the creation above used the unconverted path.
            return strAppFolder.Replace(@"/", @"\");
        }

        /// <summary>
        /// Builds a custom format pattern and applies it to the current local time. With showDate
        /// the pattern is yyyy/MM/dd, followed by the time when showTime is set; without showDate
        /// the time is always included and showTime is ignored. In custom patterns '/' and ':'
        /// stand for the current culture's separators, so the output can differ between machines.
        /// </summary>
        public static string dateTimeString(bool showDate, bool showTime = true, bool showMillisecond = true)
        {
            string dateTimeStr = "";
            string strFormat4Time = String.Format("{0}{1}", "HH:mm:ss", showMillisecond ? ".fff" : "");
            if (showDate)
            {
                dateTimeStr = String.Format("{0}{1}", "yyyy/MM/dd", showTime ? " " + strFormat4Time : "");
            }
            else
            { 
                dateTimeStr = strFormat4Time;
            }

            return DateTime.Now.ToString(dateTimeStr);
        }

        /// <summary>
        /// Picks the fewest decimals, up to three, that show val exactly, by testing whether val,
        /// val*10 or val*100 equals its truncation. For 1.25, 12.5 is not whole but 125 is, giving
        /// "f2"; 3.14159 falls through to "f3", which rounds on output.
        /// </summary>
        public static string getValueDecimalPlaceFormat(double val)
        {
            if (val == (long)val)
                return "f0";
            else if (val * 10 == (long)(val * 10))
                return "f1";
            else if (val * 100 == (long)(val * 100))
                return "f2";
            else
                return "f3";
        }

        /// <summary>
        /// Strips every occurrence of the dotted extension from filename and appends it once, so
        /// "report" and "report.txt" with "txt" both become "report.txt". That path is returned
        /// only if the file exists, otherwise null.
        /// </summary>
        public static string localizedFileName(string filename, string extension)
        {
            var isLocalizationOption = true;
            string baseName = filename.Replace("."+extension,"");
            string localizedFile = String.Format("{0}.{1}", baseName, extension);
            string resultFile = localizedFile;
            switch (languageSetting)
            {
                case Language.English:
                    // nothing to do  
                    break; ;
                case Language.Chinese:
                    break; ;
            }

            localizedFile = String.Format("{0}.{1}", baseName, extension);
            isLocalizationOption = false;
            if (isLocalizationOption && File.Exists(localizedFile))
                resultFile = localizedFile;
            else if (File.Exists(resultFile))
                resultFile = resultFile;
            else
                resultFile = null;

            return resultFile;
        }

        /// <summary>
        /// Resolves a base name without extension to an existing text file. When LanguageCode is
        /// English it returns filename_en.txt if that exists; in every case it then falls back to
        /// filename.txt, and returns null when that is missing too.
        /// </summary>
        public static string localizedFileName(string filename)
        {
            var isLocalizationOption = true;
            string localizedFile;
            switch (LanguageCode)
            {
                case Language.English:
                    localizedFile = filename + "_en.txt";
                    break; ;
                case Language.Chinese:
                    localizedFile =  filename + ".txt";
                    isLocalizationOption = false;
                    break; ;
                default:
                    localizedFile = filename + ".txt";
                    isLocalizationOption = false;
                    break; ;
            }

            string resultFile;
            if (isLocalizationOption && File.Exists(localizedFile))  // check localized file first if localization option enabled, otherwise use default file ".txt"
            {    
                resultFile = localizedFile;
                return resultFile;
            }
            else
            {
                localizedFile =  filename + ".txt";
                resultFile = localizedFile;
            }

            if (File.Exists(resultFile))
                return resultFile;
            else
                return null;
        }

        /// <summary>
        /// Appends one line to the error log: local timestamp, two spaces, then msg, encoded as
        /// UTF-8 without a byte order mark. Any exception while writing is swallowed, since the
        /// other writers report their own failures here and there is no further log for this one.
        /// </summary>
        public static void writeErrorLogToFile(string msg)
        {
            var folder = LogFolder;
            // The folder is created outside the try, so an error while creating it reaches the
            // caller instead of being swallowed.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            try
            {
                var filePath = errorLogFilePath;
                // Appends when the file exists and creates it otherwise; either way the new line
                // lands at the end.
                var fileMode = File.Exists(filePath) ? FileMode.Append : FileMode.Create;
                var ofs = new FileStream(filePath, fileMode);
                // The arguments (true, true, true) stamp date, time and milliseconds.
                String strLine = string.Format("{0}  {1}{2}", dateTimeString(true, true, true), msg, strLineEnd);
                byte[] bytes = Encoding.UTF8.GetBytes(strLine);
                ofs.Write(bytes, 0, bytes.Length);
                ofs.Close();
            }
            catch (Exception)
            {
                return;
            }
        }

        //
        // function: writeCommLogToFile
        //
        public static void writeCommLogToFile(string msg)
        {
            // Uses the same line format as writeErrorLogToFile but writes into commLogFilePath. A
            // write failure is recorded in the error log rather than thrown to the caller.
            var folder = LogFolder;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            try
            {
                var filePath = commLogFilePath;
                var fileMode = File.Exists(filePath) ? FileMode.Append : FileMode.Create;
                var ofs = new FileStream(filePath, fileMode);
                String strLine = string.Format("{0}  {1}{2}", dateTimeString(true, true, true), msg, strLineEnd);
                byte[] bytes = Encoding.UTF8.GetBytes(strLine);
                ofs.Write(bytes, 0, bytes.Length);
                ofs.Close();
            }
            catch (Exception e) 
            {
                writeErrorLogToFile(@"Warning: Writing comm log error:" + e.Message);
            }
        }

        //
        // function: writeAbstractToFile
        //
        public static void writeAbstractToFile(string msg)
        {
            // Works as writeCommLogToFile does but writes into abstractFilePath, and failures
            // likewise go to the error log.
            var folder = LogFolder;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            try
            {
                var filePath = abstractFilePath;
                var fileMode = File.Exists(filePath) ? FileMode.Append : FileMode.Create;
                var ofs = new FileStream(filePath, fileMode);
                String strLine = string.Format("{0}  {1}{2}", dateTimeString(true, true, true), msg, strLineEnd);
                byte[] bytes = Encoding.UTF8.GetBytes(strLine);
                ofs.Write(bytes, 0, bytes.Length);
                ofs.Close();
            }
            catch (Exception e)
            {
                writeErrorLogToFile(@"Wrting abstract to file error:" + e.Message);
            }
        }

        /// <summary>
        /// Returns as a count the same decimal choice that getValueDecimalPlaceFormat returns as a
        /// format string: 0 for 4.0, 1 for 4.5, 2 for 4.25 and 3 for anything finer.
        /// </summary>
        public static int getValueDecimalDigits(double val)
        {
            if ((long)val == val)
                return 0;
            else if ((long)(val * 10) == val * 10)
                return 1;
            else if ((long)(val * 100) == val * 100)
                return 2;
            else
                return 3;
        }

        public static string getFormattedValueString(double value)
        {
            var strFormat = getValueDecimalPlaceFormat(value);
            // Prints without trailing zeros: 2.5 gives "2.5" and 3.0 gives "3".
            return value.ToString(strFormat);
        }

        /// <summary>
        /// Spins for count increments with no clock, so the delay depends on CPU speed, and no
        /// window messages are pumped meanwhile.
        /// </summary>
        public static void delayCount(int count)
        {
            var counter = 0;
            while (counter < count)
            {
                ++counter;
            }
        }

        /// <summary>
        /// Waits while pumping the message loop so the window keeps responding. The delay is
        /// capped at 999 ms.
        /// </summary>
        public static void delayMillisecond(int delayTime = 100)
        {
            if (!(delayTime < 1000))
            {
                delayTime = 999;
            }

            int currentTime = 0;
            DateTime beginTime = DateTime.Now;
            // The do-while pumps messages at least once even for a zero or negative delay. Event
            // handlers run by DoEvents can execute in the middle of this wait.
            do
            {
                // TotalMilliseconds is the whole elapsed span, so a pass that crosses a second
                // boundary does not restart the count.
                currentTime = (int)(DateTime.Now - beginTime).TotalMilliseconds;
                Application.DoEvents();
            } while (currentTime < delayTime);
        }


        /// <summary>
        /// Waits delayTime whole seconds while pumping messages. The elapsed seconds are truncated
        /// to int, so the loop ends only once the full count has passed. Unlike delayMillisecond
        /// there is no cap, and the result is always true.
        /// </summary>
        public static bool delaySecond(int delayTime)
        {
            int currentTime = 0;
            DateTime beginTime = DateTime.Now;
            do
            {
                currentTime = (int)(DateTime.Now - beginTime).TotalSeconds;
                Application.DoEvents();
            } while (currentTime < delayTime);

            return true;
        }

        /// <summary>
        /// Exchanges the two elements in place and returns the same list object so that calls can
        /// be chained. An out-of-range index throws ArgumentOutOfRangeException from the list
        /// indexer.
        /// </summary>
        public static List<T> swap<T>(List<T> list, int index1, int index2)
        {
            T temp;
            temp = list[index1];
            list[index1] = list[index2];
            list[index2] = temp;
            return list;
        }

        /// <summary>
        /// Computes a bitwise CRC-8 over the first len bytes of source, least significant bit
        /// first, starting from 0; 0x8C is the bit-reversed form of the polynomial x^8+x^5+x^4+1.
        /// For the single byte 0x01 the eight shifts give 0x8C, 0x46, 0x23, 0x9D, 0xC2, 0x61, 0xBC
        /// and 0x5E, so the result is 0x5E. A len larger than source.Length throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static byte calculateCRC8(byte[] source, int len)
        {
            byte crc = 0;
            int index = 0;
            while (len-- != 0)
            {
                crc ^= source[index++];
                for (int i = 0; i < 8; i++)
                {
                    // When the bit about to be shifted out is 1, the polynomial is folded in after
                    // the shift; otherwise the register only shifts.
                    if ((crc & 0x01) == 1)
                    {
                        crc = (byte)((crc >> 1) ^ 0x8c);
                    }
                    else
                    {
                        crc = (byte)(crc >> 1);
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// stopCommTimeDelay sets this flag to end a running commPollingDelayMillisecond early.
        /// </summary>
        private static bool commTimeDelayStopFlag { get; set; } = false;
        /// <summary>
        /// Delays processing, and blocks the GUI.
        /// </summary>
        /// <param name="delayTime">Time to pause in ms.</param>
        public static void commPollingDelayMillisecond(int delayTime)
        {
            // A zero or negative delay returns at once and leaves the stop flag untouched.
            if (delayTime <= 0)
            {
                return;
            }

            // Clearing the flag here means a stop requested before this call does not cut the new
            // wait short.
            commTimeDelayStopFlag = false;
            int currentTime = 0;
            DateTime beginTime = DateTime.Now;
            bool timeDelayStopFlag;

            do
            {
                currentTime = (int)(DateTime.Now - beginTime).TotalMilliseconds;
                // DoEvents lets UI handlers run during the wait, which is how stopCommTimeDelay
                // can be reached while this loop is active. The loop ends on timeout or on the
                // flag, whichever comes first.
                Application.DoEvents();
                timeDelayStopFlag = currentTime < delayTime && !commTimeDelayStopFlag;
            } while (timeDelayStopFlag);
        }

        /// <summary>
        /// This affects only a commPollingDelayMillisecond wait already in progress, because each
        /// new wait resets the flag.
        /// </summary>
        public static void stopCommTimeDelay()
        {
            commTimeDelayStopFlag = true;
        }

        /// <summary>
        /// Determines whether english language chars only in the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if [is english char only in string] [the specified text]; otherwise, <c>false</c>.
        /// </returns>
        public static bool isEnglishCharOnlyInString(string text)
        {
            // Accepts only code points 32 through 127, so tab, newline and any non-ASCII letter
            // fail; an empty string returns true.
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] < 32 || text[i] > 127)
                    return false;
            }

            return true;
        }


        public static bool isChineseCharInString(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                // Tests each character on its own against U+4E00 to U+9FBB, part of the CJK
                // Unified Ideographs block, and returns at the first match. An empty string
                // returns false, and CJK punctuation does not count.
                if (Regex.IsMatch(str[i].ToString(), "[\\u4e00-\\u9fbb]+"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether chars in the string have any special characters.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns>
        ///   <c>true</c> if [contain special characters] [the specified string]; otherwise, <c>false</c>.
        /// </returns>
        public static bool containSpecialCharacters(string str)
        {
            // Matches any character that is not an ASCII letter or digit, so spaces, underscores
            // and accented letters all count as special. An empty string returns false.
            Regex reg = new Regex("[^0-9a-zA-Z]");
            return reg.IsMatch(str);
        }

        /// <summary>
        /// Splits val into four bytes by repeated division by 256, with byt0 lowest and byt3
        /// highest. For 0x01020304 it yields byt3=1, byt2=2, byt1=3, byt0=4.
        /// </summary>
        public static void dwordToBytes(int val, out byte byt3, out byte byt2, out byte byt1, out byte byt0)
        {
            byt0 = (byte)(val % 256);
            val = val / 256;
            byt1 = (byte)(val % 256);
            val = val / 256;
            byt2 = (byte)(val % 256);
            val = val / 256;
            byt3 = (byte)(val % 256);
        }


        /// <summary>
        /// Parses decimal or hexadecimal text. After trimming and lowercasing, any string
        /// containing 0x has every 0x removed and is parsed as hex, so "0x1A" gives 26; other text
        /// is parsed as a signed decimal. On failure value is 0, the error is logged and false is
        /// returned. valStr is trimmed before the try, so it must not be null.
        /// </summary>
        public static bool convertStringToValue(string valStr, out int value)
        {
            string lowerStr = valStr.Trim().ToLower();
            try
            {
                value = lowerStr.Contains(@"0x") ? int.Parse(lowerStr.Replace(@"0x", ""), System.Globalization.NumberStyles.HexNumber) : int.Parse(lowerStr, System.Globalization.NumberStyles.Integer);
                return true;
            }
            catch (Exception e)
            {
                value = 0;
                writeErrorLogToFile(@"String to value conversion error:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Decodes bytes as ASCII up to the first zero byte, like a C string; bytes after an
        /// embedded zero are dropped.
        /// </summary>
        public static string convertByteListToString(List<byte> byteList)
        {
            string convertStr = @"";

            try
            {
                List<byte> newByteList = byteList;
                // The appended 0 ensures IndexOf finds a terminator even when the input has none,
                // so a list without zeros is decoded whole.
                newByteList.Add(0);  // end mark is 0
                int endMarkLoc = newByteList.IndexOf(0);
                convertStr = Encoding.ASCII.GetString(newByteList.GetRange(0, endMarkLoc).ToArray());
            }
            catch (Exception e)
            {
                convertStr = "";
                writeErrorLogToFile(@"Byte list to string conversion error:" + e.Message);
                return convertStr;
            }

            return convertStr;
        }

        /// <summary>
        /// Returns the multiplier that converts a value in the given unit to mL/min, matched
        /// without regard to case but not trimmed: 250 uL/min times 0.001 is 0.25 mL/min.
        /// Unrecognized units, including L/min and fL/min, get 1.
        /// </summary>
        public static double getFlowRateFactor(string unitstr)
        {
            string lowerStr = unitstr.ToLower();
            if (string.Compare(lowerStr, @"ml/min")==0)
                return 1;
            else if (string.Compare(lowerStr, @"ul/min") == 0)
                return 0.001;
            else if (string.Compare(lowerStr, @"nl/min") == 0)
                return 0.000001;
            else if (string.Compare(lowerStr, @"pl/min") == 0)
                return 0.000000001;
            else
                return 1;
        }

        /// <summary>
        /// Every unit, rpm or not, returns 1.
        /// </summary>
        public static double getSpeedFactor(string unitstr)
        {
            string lowerStr = unitstr.ToLower();
            if (string.Compare(lowerStr, @"rpm") == 0)
                return 1;
            else
                return 1;
        }

        /// <summary>
        /// Returns milliseconds per unit for the full words millisecond, second, minute and hour,
        /// such as 60000 for minute. Any other text, for example sec or min, gets 1.
        /// </summary>
        public static double getRunTimeFactor(string unitstr)
        {
            string lowerStr = unitstr.ToLower();
            if (string.Compare(lowerStr, @"millisecond") == 0)
                return 1;
            else if (string.Compare(lowerStr, @"second") == 0)
                return 1000;
            else if (string.Compare(lowerStr, @"minute") == 0)
                return 1000 * 60;
            else if (string.Compare(lowerStr, @"hour") == 0)
                return 1000 * 60 * 60;
            else
                return 1;
        }

        /// <summary>
        /// Returns the position of a unit in volumeUnitTable, ignoring case and surrounding spaces.
        /// Unknown units map to 0, the mL entry.
        /// </summary>
        public static int getVolumeUnitComboBoxIndex(string unitStr)
        {
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"ml") == 0)
                return 0;
            else if (string.Compare(lowerStr, @"ul") == 0)
                return 1;
            else if (string.Compare(lowerStr, @"nl") == 0)
                return 2;
            else if (string.Compare(lowerStr, @"pl") == 0)
                return 3;
            else
                return 0;
        }

        /// <summary>
        /// Restores conventional casing for volume units from L down to fL; anything else comes
        /// back lowercased.
        /// </summary>
        public static string getVolumeUnitString(string unitstr)
        {
            string lowerStr = unitstr.ToLower();
            if (string.Compare(lowerStr, "l", true) == 0)
                return @"L";  
            else if (string.Compare(lowerStr, "ml", true) == 0)
                return @"mL";
            else if (string.Compare(lowerStr, "ul", true) == 0)
                return @"uL";
            else if (string.Compare(lowerStr, "nl", true) == 0)
                return @"nL";
            else if (string.Compare(lowerStr, "pl", true) == 0)
                return @"pL";
            else if (string.Compare(lowerStr, "fl", true) == 0)
                return @"fL";
            else
                return lowerStr;
        }

        /// <summary>
        /// Restores conventional casing for flow-rate units, matched without regard to case;
        /// unrecognized text is returned exactly as given.
        /// </summary>
        public static string getFlowRateUnitString(string str)
        {
            if (string.Compare(str, @"L/min", true) == 0)
                return @"L/min";
            else if (string.Compare(str, @"mL/min", true) == 0)
                return @"mL/min";
            else if (string.Compare(str, @"uL/min", true) == 0)
                return @"uL/min";
            else if (string.Compare(str, @"nL/min", true) == 0)
                return @"nL/min";
            else if (string.Compare(str, @"pL/min", true) == 0)
                return @"pL/min";
            else if (string.Compare(str, @"fL/min", true) == 0)
                return @"fL/min";
            else
                return str;
        }

        /// <summary>
        /// Inverse of getFlowRateUnitComboBoxIndex for indices 0 to 4; any other index falls back
        /// to mL/min.
        /// </summary>
        public static string getFlowRateUnitStringId(int index)
        {
            switch (index)
            {
                case (0):
                    return  @"mL/min";
                case (1):
                    return @"uL/min";
                case (2):
                    return @"nL/min";
                case (3):
                    return @"pL/min";
                case (4):
                    return @"fL/min";
                default:
                    return @"mL/min";
            }
        }

        public static int getFlowRateUnitComboBoxIndex(string unitStr)
        {
            // Ignores case and surrounding spaces; unknown units map to 0, the mL/min entry.
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"ml/min") == 0)
                return 0;
            else if (string.Compare(lowerStr, @"ul/min") == 0)
                return 1;
            else if (string.Compare(lowerStr, @"nl/min") == 0)
                return 2;
            else if (string.Compare(lowerStr, @"pl/min") == 0)
                return 3;
            else if (string.Compare(lowerStr, @"fl/min") == 0)
                return 4;
            else
                return 0;
        }

        /// <summary>
        /// Works like getFlowRateUnitString but trims before comparing; unrecognized input is
        /// returned untrimmed in its original case. formatFlowRateString uses it to restore casing
        /// after working in lowercase.
        /// </summary>
        public static string getFlowRateUnitStringId(string unitStr)
        {
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"l/min") == 0)
                return @"L/min";
            else if (string.Compare(lowerStr, @"ml/min") == 0)
                return @"mL/min";
            else if (string.Compare(lowerStr, @"ul/min") == 0)
                return @"uL/min";
            else if (string.Compare(lowerStr, @"nl/min") == 0)
                return @"nL/min";
            else if (string.Compare(lowerStr, @"pl/min") == 0)
                return @"pL/min";
            else if (string.Compare(lowerStr, @"fl/min") == 0)
                return @"fL/min";
            else
                return unitStr;
        }


        public static string getSpeedUnitString(string str)
        {
            if (string.Compare(str, @"rpm", true) == 0)
                return @"rpm";
            else
                return str;
        }

        /// <summary>
        /// Returns 0 for every input; runSpeedUnitTable holds only rpm.
        /// </summary>
        public static int getSpeedUnitComboBoxIndex(string unitStr)
        {
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"rpm") == 0)
                return 0;
            else
                return 0;
        }

        /// <summary>
        /// Every index yields rpm.
        /// </summary>
        public static string getSpeedUnitStringId(int index)
        {
            var getStrIndex = index;
            switch (getStrIndex)
            {
                default:
                    return @"rpm";
            }
        }

        public static string getSpeedUnitStringId(string unitStr)
        {
            var lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"rpm") == 0)
                return @"rpm";
            else
                return unitStr;
        }

        /// <summary>
        /// Maps short or long spellings onto the capitalized forms in runTimeUnitTable, so the
        /// result can be passed to getRunTimeUnitComboBoxIndex: hr or hour becomes Hour, and ms or
        /// milisecond becomes mSec. Unmatched text is returned unchanged.
        /// </summary>
        public static string getRunTimeUnitString(string str)
        {
            if (string.Compare(str, @"hr", true) == 0 || string.Compare(str, @"hour", true) == 0)
                return "Hour";
            else if (string.Compare(str, @"min", true) == 0)
                return "Min";
            else if (string.Compare(str, @"sec", true) == 0)
                return "Sec";
            else if (string.Compare(str, @"ms", true) == 0 || string.Compare(str, @"milisecond",true)==0)
                return "mSec";
            else
                return str;
        }

        /// <summary>
        /// Indices follow runTimeUnitTable: mSec, Sec, Min, Hour. Only these four names match, so
        /// hr or any unknown text gives 0.
        /// </summary>
        public static int getRunTimeUnitComboBoxIndex(string unitStr)
        {
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"msec") == 0)
                return 0;
            else if (string.Compare(lowerStr, @"sec") == 0)
                return 1;
            else if (string.Compare(lowerStr, @"min") == 0)
                return 2;
            else if (string.Compare(lowerStr, @"hour") == 0)
                return 3;
            else
                return 0;
        }

        /// <summary>
        /// Returns 0 for every input; densityUnitTable holds only g/mL.
        /// </summary>
        public static int getDensityUnitComboBoxIndex(string unitStr)
        {
            string lowerStr = unitStr.ToLower().Trim();
            if (string.Compare(lowerStr, @"g/mL") == 0)
                return 0;
            else
                return 0;
        }

        /// <summary>
        /// Restores casing for metric length units and writes micrometres with the micro sign;
        /// other text is returned unchanged.
        /// </summary>
        public static string getLengthUnitString(string str)
        {
            if (string.Compare(str, @"m", true) == 0)
                return @"m";         
            else if (string.Compare(str, @"dm", true) == 0)
                return @"dm";
            else if (string.Compare(str, @"cm", true) == 0)
                return @"cm";
            else if (string.Compare(str, @"mm", true) == 0)
                return @"mm";
            else if (string.Compare(str, @"um", true) == 0)
                return @"μm";
            else
                return str;
        }

        /// <summary>
        /// Rescales by factors of 1000 until the value lies in [1, 1000), then keeps three
        /// decimals, so 2500 uL becomes "2.5 mL". For 1.23456 uL, 1234.56 truncates to 1.234, or
        /// with ceil 1235.559 truncates to 1.235. Zero skips rescaling and prints 0 with the unit's
        /// casing restored.
        /// </summary>
        public static string getFormattedVolumeString(double value, string unit, bool ceil = false)
        {
            Debug.Assert(value >= 0);

            if (value == 0)
                return string.Format("{0} {1}", 0, getVolumeUnitString(unit));

            unit = unit.Trim();
            while (!(value >= 1 && value < 1000)) // change unit if not between 1 and 1000
            {
                // Lowercasing on each pass lets a unit produced by the previous pass, such as nL,
                // match the lowercase comparisons.
                unit = unit.ToLower();
                if (value >= 1000)
                {
                    value /= 1000;
                    // Steps one prefix up; any unit not listed, including L itself, becomes L.
                    unit = (unit == "pl") ? "nL" : ((unit == "nl") ? "uL" : ((unit == "ul") ? "mL" : "L"));
                }
                else if (value < 1)
                {
                    value *= 1000;
                    // Steps one prefix down; anything other than l, ml or ul becomes pL, including
                    // pL itself.
                    unit = (unit == "l") ? "mL" : ((unit == "ml") ? "uL" : ((unit == "ul") ? "nL" : "pL"));
                }
            }

            // The int cast truncates to thousandths. With ceil, adding 0.999 before the cast
            // rounds any nonzero remainder up to the next thousandth.
            double addVal = ceil ? 0.999 : 0;
            value = (int)(value * 1000 + addVal) / 1000.0;

            return string.Format("{0} {1}", getFormattedValueString(value), getVolumeUnitString(unit));
        }

        //
        // function: formatVolumeString for value and unit
        //
        public static void formatVolumeString(ref double value, ref string unit, bool ceil = false)
        {
            // Applies the same rescaling and rounding as getFormattedVolumeString but returns the
            // results through the ref parameters. The unit is trimmed even for zero, and it keeps
            // its original case unless a rescale step replaces it.
            Debug.Assert(value >= 0);

            unit = unit.Trim();
            if (value == 0)
                return;

            while (!(value >= 1 && value < 1000)) // change unit if not between 1 and 1000
            {
                unit = unit.ToLower();
                if (value >= 1000)
                {
                    value = value / 1000;
                    unit = (unit == "pl") ? "nL" : ((unit == "nl") ? "uL" : ((unit == "ul") ? "mL" : "L"));
                }
                else if (value < 1)
                {
                    value = value * 1000;
                    unit = (unit == "l") ? "mL" : ((unit == "ml") ? "uL" : ((unit == "ul") ? "nL" : "pL"));
                }
            }


            double addVal = ceil ? 0.999 : 0;
            value = (int)(value * 1000 + addVal) / 1000.0;
        }


        //
        // function: formatVolumeRangeString for value and unit pair
        //
        public static string formatVolumeRangeString(double minValue, string minUnit, double maxValue, string maxUnit)
        {
            // The minimum is rounded up and the maximum truncated, so each displayed bound lies
            // inside the true range.
            return string.Format("{0} - {1}", getFormattedVolumeString(minValue, minUnit, true), getFormattedVolumeString(maxValue, maxUnit, false));
        }
        //
        // function: getFormattedFlowRateString for value and unit
        //
        public static string getFormattedFlowRateString(double value, string unit, bool ceil = false)
        {
            // The flow-rate counterpart of getFormattedVolumeString, stepping through the /min
            // units: 0.5 mL/min becomes "500 uL/min".
            Debug.Assert(value >= 0);

            if (value == 0)
                return string.Format("{0} {1}", 0, getFlowRateUnitString(unit));

            unit = unit.Trim();
            while (!(value >= 1 && value < 1000)) // change unit if not between 1 and 1000
            {
                unit = unit.ToLower();
                if (value >= 1000)
                {
                    value /= 1000;
                    unit = unit == "pl/min" ? "nL/min" : (unit == "nl/min" ? "uL/min" : (unit == "ul/min" ? "mL/min" : "L/min"));
                }
                else if (value < 1)
                {
                    value *= 1000;
                    unit = unit == "l/min" ? "mL/min" : (unit == "ml/min" ? "uL/min" : (unit == "ul/min" ? "nL/min" : "pL/min"));
                }
            }

            double addVal = ceil ? 0.999 : 0;
            value = (int)(value * 1000 + addVal) / 1000.0;

            return string.Format("{0} {1}", getFormattedValueString(value), getFlowRateUnitString(unit));
        }


        //
        // function: formatFlowRateString for value and unit pair
        //
        public static void formatFlowRateString(ref double value, ref string unit, bool ceil = false)
        {
            // Zero returns before the unit is touched, so the unit stays exactly as passed.
            if (value == 0)
                return;

            // Works in lowercase throughout; the final getFlowRateUnitStringId call restores
            // conventional casing, so even an unscaled value comes back with a canonical unit.
            unit = unit.ToLower().Trim();
            while (!(value >= 1 && value < 1000)) // change unit if not between 1 and 1000
            {
                unit = unit.ToLower();
                if (value >= 1000)
                {
                    value = value / 1000;
                    unit = unit == "pl/min" ? "nL/min" : (unit == "nl/min" ? "uL/min" : (unit == "ul/min" ? "mL/min" : "L/min"));
                }
                else if (value < 1)
                {
                    value = value * 1000;
                    unit = unit == "l/min" ? "mL/min" : (unit == "ml/min" ? "uL/min" : (unit == "ul/min" ? "nL/min" : "pL/min"));
                }
            }

            double addVal = ceil ? 0.999 : 0;
            value = (int)(value * 1000 + addVal) / 1000.0;
            unit = getFlowRateUnitStringId(unit);
        }

        //
        // function: formatFlowRateRangeString for value and unit pair
        //
        public static string formatFlowRateRangeString(double minValue, string minUnit, double maxValue, string maxUnit)
        {
            // Rounds as formatVolumeRangeString does: the minimum up and the maximum down.
            return string.Format("{0} - {1}", getFormattedFlowRateString(minValue, minUnit, true), getFormattedFlowRateString(maxValue, maxUnit, false));
        }

        /// <summary>
        /// Clamps and zero-pads for a clock display: two digits, 00 to 99, by default, and three
        /// digits, 000 to 999, with msFlag. 7 gives "07" or "007", 150 gives "99" or "150", and a
        /// negative value gives all zeros.
        /// </summary>
        public static string timeValueFormat(int val, bool msFlag = false)
        {
            if (!msFlag)
            {
                if (val < 0)
                    return "00";
                else if (val < 10)
                    return string.Format(@"0{0}", val);
                else if (val < 100)
                    return string.Format(@"{0}", val);
                else
                    return @"99";
            }
            else // msFlag=true
            {
                if (val < 0)
                    return "000";
                else if (val < 10)
                    return string.Format(@"00{0}", val);
                else if (val < 100)
                    return string.Format(@"0{0}", val);
                else if (val < 1000)
                    return string.Format(@"{0}", val);
                else
                    return @"999";
            }
        }

        #region
        public enum RunMode
        {
            Continuous = 0,
            Timed = 1,
            Quantitative = 2,
        }

        public enum RunControlCmd
        {
            Stop = 0,
            Run = 1,
        };

        public enum RunStatus
        {
            Ok,
            Error,
            Warning
        }

        public enum Language
        {
            English,
            Chinese,
        }

        public enum LedTest
        {
            LedOff,
            LedBlinking,
        }

        public enum AutoTest
        {
            Stop,

            Start,
        }
        #endregion

        #region
        public enum StatisticsCategory
        {
            Date = 0,
            Model = 1,
        };

        public enum VelocityType
        {
            Speed,
            FlowRate
        }

        public enum SystemTestResult
        {
            NotTested = 0,
            Passed = 1,
            Failed = 2,
        }

        #endregion

        #region
        public enum GxSeriesSystemTestStep
        {
            /// <summary>
            /// AutoTest takes 0 implicitly, and Total equals the number of steps listed before it.
            /// </summary>
            AutoTest,
            VoiceRecognition = 1,
            MotorAndFan = 2,
            Keypad = 3,
            TouchPanel = 4,
            Beeper = 5,
            Total = 6,
        };

        public enum LSP1xSystemTestStep
        {
            /// <summary>
            /// KeyClick takes 0 implicitly, and Total equals the number of steps listed before it.
            /// </summary>
            KeyClick,
            LED = 1,
            Beeper = 2,
            AutoTest = 3,
            Total = 4,
        };

        public enum ScommParity
        {
            None,
            Odd,
            Even
        }

        public enum ScommStopBits
        {
            /// <summary>
            /// The values are 0, 1 and 2, which do not line up with System.IO.Ports.StopBits (None
            /// 0, One 1, Two 2, OnePointFive 3), so converting needs an explicit mapping rather
            /// than a cast.
            /// </summary>
            _1bit,
            _1p5bit,
            _2bit,
        }

        public enum CommResult
        {
            Ok,
            Error,
            ChecksumError,
            LengthError,
            CmdCodeError,
            DataError,
            FormatError,
            Timeout,
        }

        public static int deviceAddress { get; set; } = 0;

        public struct LocalDateTime
        {
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
            public int weekday;
        }
        #endregion

        public static PumpBaseSettings currentPumpSetting { get; set; }

        public static List<PeristalticPump> peristalticPumpList = new List<PeristalticPump>();
        public static List<SyringePump> syringePumpList = new List<SyringePump>();
        public static List<ModbusPump> modbusPumpList = new List<ModbusPump>();

        #region
        public struct DeviceConfig
        {
            public string modelName;
            public string modelId;
            public string addressMode;
            public int modelCode;
            public string firmwareId;
            public string productId;
            public string scommConfigStr;
            public int scommBaudrate;
            public System.IO.Ports.Parity scommParity;
            public System.IO.Ports.StopBits scommStopBits;
            public bool modbusStdFwUpdateProcess;
            public bool ptpFirmwareUpdate;
            public int modelAddressMin;
            public int modelAddressMax;
            public int modelAddressDef;
            public int scommTimeoutDefault;
            public int scommFwUpdateFrame1Timeout;
            public int scommFwUpdateFramexTimeout;
            public int fwUpdateBackupSize;
            public int fwUpdateBackupTime;
            public int fwUpdateSectorStatus;
            public int devConfigPassword;
            public bool serialNumberConfigurable;
            public bool deviceCfgPwdEnable;
            public bool devConfigSingleRead;
            public string modelNumConfigKeyVal;
            public string serialNumConfigKeyVal;
            public string hwVerConfigKeyVal;
            public string fwVerConfigKeyVal;
            public string fwCodeSizeKeyVal;
            public string fwCodeConfigKeyVal;
            public List<string> modelOptionList;
            public bool scommControlEnable;
            public bool factoryResetEnable;
            public bool autoTestMaskEnable;
            public uint autoTestMaskValue;
        };
        #endregion

        /// <summary>
        /// Because DeviceConfig is a struct held in a public static field, assigning
        /// deviceConfig.member updates the shared value, while changes made to a copy in a local do
        /// not. Reference fields such as modelOptionList and the strings start out null.
        /// </summary>
        public static DeviceConfig deviceConfig = new DeviceConfig();

        #region
        public struct SystemAutoTestResult
        {
            public byte bit;
            public string errorInfo;
        };
        #endregion

        public static VelocityType mVelCtrlType { get; set; }
        public static RunMode mRunMode { get; set; }
        #region
        public struct StatisticsParam
        {
            public string itemName;
            public int quantity;
            public List<string> valueList;
            public string valueStr;
        };

        public static List<StatisticsParam> statisticsParamList = new List<StatisticsParam>();

        public static StatisticsCategory mStatisticsCategory { get; set; }
        #endregion

        /// <summary>
        /// The order matches the indices returned by getVolumeUnitComboBoxIndex.
        /// </summary>
        public static string[] volumeUnitTable =
        {
           @"mL",//not recommend to use l when thinking about the high end instrumentation pump.
           @"uL",
           @"nL",
           @"pL",
       };

        /// <summary>
        /// The order matches getFlowRateUnitComboBoxIndex and getFlowRateUnitStringId(int) for
        /// indices 0 to 3.
        /// </summary>
        public static string[] flowRateUnitTable =
        {
           @"mL/min",
           @"uL/min",
           @"nL/min",
           @"pL/min",
       };

        public static string[] runSpeedUnitTable =
        {
           @"rpm",
       };

        /// <summary>
        /// The order matches getRunTimeUnitComboBoxIndex, and the spellings match what
        /// getRunTimeUnitString returns.
        /// </summary>
        public static string[] runTimeUnitTable =
        {
          "mSec",
           "Sec",
           "Min",
           "Hour",
       };

        public static string[] densityUnitTable =
        {
           "g/mL",
       };


    }
}
