/*
 * Reads and writes the account secrets and fills the output templates. The account file is read
 * with XmlSerializer. Its values are encrypted with TripleDES and stored as Base64; the key comes
 * from AppInfo.KEY_CRYPT and is MD5-hashed when useHashing is true. Each ConvertItemTo method
 * calls ReplaceKeys with its own converter for each value (unchanged, fixed byte width, or
 * XML-escaped), sets lstText to the comma-joined PARAM keys and returns the filled template. The
 * Export methods write a header and body, and RunFileExe starts a program. Export and RunFileExe
 * log their failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using log4net;
using ORCA_Bridge.Models;

namespace ORCA_Bridge.Utilities
{
    /// <summary>
    /// The account file and its cipher, and the outputs that push events run: each PARAM names an
    /// ITEM by KEY, and each {KEY} in a template becomes BEGIN_EXTEND + value + END_EXTEND.
    /// </summary>
    public static class Helpers
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Account
        /// <summary>
        /// A missing file gives an ACCOUNT with every field null, so GetPasswordActive then returns
        /// empty; a file that exists but does not parse throws to the caller.
        /// </summary>
        public static ACCOUNT GetAccount()
        {
            if (!File.Exists(AppInfo.PATH_XML_ACCOUNT))
            {
                return new ACCOUNT();
            }
            using (var reader = new StreamReader(AppInfo.PATH_XML_ACCOUNT))
            {
                return (ACCOUNT)new XmlSerializer(typeof(ACCOUNT)).Deserialize(reader);
            }
        }

        /// <summary>
        /// The stored password of the current mode (CLOUD_LOCAL), decrypted; empty when none.
        /// </summary>
        public static string GetPasswordActive()
        {
            var account = GetAccount();
            // CLOUD_LOCAL "True" picks the cloud password and any other value the local one, the
            // same split frmActivation uses when it stores them.
            var pass = AppInfo.CLOUD_LOCAL == "True" ? account.PASS_CLOUD : account.PASS_LOCAL;
            // useHashing must be true here as it was in frmActivation's Encrypt, or the key
            // differs and decryption fails.
            return string.IsNullOrEmpty(pass) ? "" : Decrypt(pass, true);
        }

        /// <summary>
        /// The UTF-8 bytes are encrypted in one final block and returned as Base64; PKCS7 padding
        /// means even an empty string yields one 8-byte block, which is 12 Base64 characters.
        /// </summary>
        public static string Encrypt(string text, bool useHashing)
        {
            using (var des = CreateCipher(useHashing))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string Decrypt(string text, bool useHashing)
        {
            using (var des = CreateCipher(useHashing))
            {
                // Text that is not Base64 throws a FormatException here, before any decryption.
                var bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static TripleDES CreateCipher(bool useHashing)
        {
            // Without hashing, the raw UTF-8 key bytes must be 16 or 24 bytes long for TripleDES;
            // MD5 always yields 16 bytes.
            var key = Encoding.UTF8.GetBytes(AppInfo.KEY_CRYPT);
            if (useHashing)
            {
                using (var md5 = MD5.Create())
                {
                    key = md5.ComputeHash(key);
                }
            }
            var des = TripleDES.Create();
            des.Key = key;
            // ECB uses no IV, so the Base64 text alone is enough to decrypt.
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        /// <summary>
        /// This is true when any interface is up and is not loopback or tunnel; no server is
        /// contacted.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
        #endregion

        #region Convert
        /// <summary>
        /// Fills a file name template; lstText is a local here, so the key list it receives is
        /// discarded.
        /// </summary>
        public static string ConvertItemToFormatNameCSV(List<PARAM> lstParam, string nameFile, ref List<ITEM> lstItem)
        {
            string lstText = "";
            return ReplaceKeys(lstParam, nameFile, ref lstText, lstItem, (param, text) => text);
        }

        /// <summary>
        /// Plain substitution with no conversion, the same as ConvertItemToEXE.
        /// </summary>
        public static string ConvertItemToFormat(List<PARAM> lstParam, string formatCsv, ref string lstText, ref List<ITEM> lstItem)
        {
            return ReplaceKeys(lstParam, formatCsv, ref lstText, lstItem, (param, text) => text);
        }

        /// <summary>
        /// A PARAM whose FORMAT is a whole number N pads its text with spaces, or cuts it, to N
        /// bytes in the file's encoding.
        /// </summary>
        public static string ConvertItemToFormatTXT(List<PARAM> lstParam, string formatTxt, int encoding, ref string lstText, ref List<ITEM> lstItem)
        {
            // The encoding is given as a code page number; e.g. in 932 (Shift-JIS) a full-width
            // character counts as two bytes.
            var fileEncoding = Encoding.GetEncoding(encoding);
            return ReplaceKeys(lstParam, formatTxt, ref lstText, lstItem, (param, text) =>
            {
                if (!int.TryParse(param.FORMAT, out int size))
                {
                    return text;
                }
                // The width includes the BEGIN and END extends, and whole characters are dropped
                // from the end until the text fits; e.g. size 5 in code page 932 with 山田太 (6
                // bytes) drops 太, leaving 4 bytes, then one space pads it to 5.
                while (fileEncoding.GetByteCount(text) > size)
                {
                    text = text.Substring(0, text.Length - 1);
                }
                return text + new string(' ', size - fileEncoding.GetByteCount(text));
            });
        }

        public static string ConvertItemToFormatXML(List<PARAM> lstParam, string formatXml, ref string lstText, ref List<ITEM> lstItem)
        {
            // Only the inserted text, extends included, is escaped (& < > " '), so the template's
            // own markup stays as written.
            return ReplaceKeys(lstParam, formatXml, ref lstText, lstItem, (param, text) => SecurityElement.Escape(text));
        }

        public static string ConvertItemToEXE(List<PARAM> lstParam, string pathScript, ref string lstText, ref List<ITEM> lstItem)
        {
            return ReplaceKeys(lstParam, pathScript, ref lstText, lstItem, (param, text) => text);
        }

        /// <summary>
        /// Params run in list order, each replacing every occurrence of its {KEY}. A KEY with no
        /// ITEM gives an empty value, but its extends still appear. A duplicate KEY finds nothing
        /// left to replace unless an inserted value itself contains that {KEY}.
        /// </summary>
        private static string ReplaceKeys(List<PARAM> lstParam, string template, ref string lstText, List<ITEM> lstItem, Func<PARAM, string, string> convert)
        {
            var result = template ?? "";
            var lstParams = lstParam ?? new List<PARAM>();
            foreach (var param in lstParams)
            {
                var value = lstItem.FirstOrDefault(t => t.KEY == param.KEY)?.DESCRIPTION ?? "";
                var text = param.BEGIN_EXTEND + FormatValue(value, param.FORMAT) + param.END_EXTEND;
                result = result.Replace("{" + param.KEY + "}", convert(param, text));
            }
            // lstText lists every param key, including keys that never appear in the template.
            lstText = string.Join(",", lstParams.Select(t => t.KEY));
            return result;
        }

        /// <summary>
        /// Formats a date or time value with a .NET date format, where GGGEE is the era name and
        /// GEE the era letter, each followed by the two-digit era year.
        /// </summary>
        private static string FormatValue(string value, string format)
        {
            // The value is returned unchanged when FORMAT is empty, when it is a whole number (a
            // TXT width), or when the value does not parse as a date; e.g. FORMAT 10 never reaches
            // date formatting.
            if (string.IsNullOrEmpty(format) || int.TryParse(format, out _) || !DateTime.TryParse(value, out DateTime date))
            {
                return value;
            }
            // Picks the first era whose start is on or before the date and whose end is on or
            // after it, where a null end means open; the time of day is ignored.
            var era = AppInfo._lstConfigFormatDTOs.FirstOrDefault(t => date.Date >= t.startDate && (t.endDate == null || date.Date <= t.endDate));
            if (era != null)
            {
                // The era year counts from 1 in the start year; e.g. an era starting 2019-05-01
                // gives year 02 for 2020-03-01. GGGEE is replaced before GEE because GEE is part
                // of it, and the quotes make DateTime.ToString write the text literally.
                var year = (date.Year - era.startDate.Year + 1).ToString("00");
                format = format.Replace("GGGEE", "'" + era.gggee + year + "'").Replace("GEE", "'" + era.gee + year + "'");
            }
            return date.ToString(format);
        }
        #endregion

        #region Output
        /// <summary>
        /// Only the CSV export passes lstText as a header; the TXT and XML exports pass none.
        /// </summary>
        public static void ExportCSV(string lstText, string body, string path, string folder, int encoding, int writeMode)
        {
            Export(lstText, body, path, folder, encoding, writeMode);
        }

        public static void ExportTXT(string lstText, string body, string path, string folder, int encoding, int writeMode)
        {
            Export(null, body, path, folder, encoding, writeMode);
        }

        public static void ExportXML(string lstText, string body, string path, string folder, int encoding, int writeMode)
        {
            Export(null, body, path, folder, encoding, writeMode);
        }

        /// <summary>
        /// WRITE_MODE 1 overwrites, 2 appends; the header goes only into a new file.
        /// </summary>
        private static void Export(string header, string body, string path, string folder, int encoding, int writeMode)
        {
            try
            {
                // StreamWriter does not create missing folders, so the folder is created first.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Appending needs both mode 2 and an existing file; e.g. mode 2 on a missing file
                // writes a new file with its header, and any mode other than 2 overwrites.
                bool append = writeMode == 2 && File.Exists(path);
                using (var writer = new StreamWriter(path, append, Encoding.GetEncoding(encoding)))
                {
                    if (!append && !string.IsNullOrEmpty(header))
                    {
                        writer.WriteLine(header);
                    }
                    // WriteLine ends each body with a newline, so appended records stay on
                    // separate lines.
                    writer.WriteLine(body);
                }
                Log4Net.Info("Export: " + path);
            }
            catch (Exception ex)
            {
                // A locked file, a bad path or an unknown code page is only logged; the caller
                // gets no sign of it.
                Log4Net.Error("Export: " + path + " " + ex.Message);
            }
        }

        public static void RunFileExe(string arguments, string program)
        {
            try
            {
                // With UseShellExecute false, program must be an executable rather than a
                // document, and the call does not wait for the process.
                Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
                Log4Net.Info("RunFileExe: " + program + " " + arguments);
            }
            catch (Exception ex)
            {
                Log4Net.Error("RunFileExe: " + program + " " + ex.Message);
            }
        }
        #endregion
    }
}
