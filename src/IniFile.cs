/*
 * Reads and writes key values in an INI file through the Windows profile functions in kernel32.
 * The constructor creates the file with a header line if it is missing, then stores its full path,
 * which every read and write passes to the native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace TorsaZa
{
    public class IniFile
    {
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);
        public string iniFileName;
        public const int INI_FILE_MAX_BUF_LEN = 65535;

        public IniFile(string filename)
        {
            FileInfo f = new FileInfo(filename);
            if (!f.Exists)
            {
                StreamWriter o = new StreamWriter(filename, false, Encoding.Default);
                try
                {
                    o.Write("#### Ini File ####");
                    o.Close();
                }
                catch
                {
                    // Any failure while writing or closing the new file is reported as this
                    // ApplicationException.
                    throw new ApplicationException("Error: the Ini file does not exist !");
                }
            }
            iniFileName = f.FullName;
        }
        public void writeString(string section, string key, string value)
        {
            if (!WritePrivateProfileString(section, key, value, this.iniFileName))
            {
                throw new ApplicationException("Error: Write the ini file!");
            }
        }
        public string readString(string section, string key, string def)
        {
            Byte[] Buffer = new Byte[65535];
            // The size passed is the upper bound, 65534, one less than the buffer length; the
            // return value counts the bytes copied without the terminating null.
            int bufLen = GetPrivateProfileString(section, key, def, Buffer, Buffer.GetUpperBound(0), this.iniFileName);
            // Code page 0 is the system's default ANSI page, matching the byte buffer filled by
            // the ANSI profile call.
            string s = Encoding.GetEncoding(0).GetString(Buffer, 0, bufLen);
            return s.Trim();
        }
    }
}
