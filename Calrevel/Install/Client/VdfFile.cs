/*
 * Turns a binary VDF file into a SQL Server connection. GetVdfUri picks <override>.vdf, or else
 * CALREVEL.vdf, in the config folder. ReadConfig reads length-prefixed key/value records and XORs
 * each with a fixed key into a '|'-delimited string. ParseVdfContentToSqlConnectionString then
 * maps single-letter keys onto a SqlConnectionStringBuilder. A missing file gives a null
 * connection string, which GetDbConnection passes straight into a new SqlConnection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Calrevel.Logging;

namespace Calrevel.Install.Client {
    /// <summary>
    /// This class connects to a local VDF configuration file to establish a database connection.
    /// </summary>
    internal class VdfFile : IAppDbDetails {
        #region Fields

        private readonly ILogger _logger;
        private readonly string _configEntryPath;
        private readonly string _filenameOverride;

        #endregion

        public VdfFile(ILogger logger, string configEntryPath, string filenameOverride) {
            if (logger == null) {
                throw new ArgumentNullException("logger");
            }
            _logger = logger;
            _configEntryPath = configEntryPath;
            _filenameOverride = filenameOverride;
        }

        public IDbConnection GetDbConnection() {
            return new SqlConnection(GetDbConnectionString());
        }

        public string GetDbConnectionString() {
            string vdfFilePath = GetVdfUri(_configEntryPath, _filenameOverride);
            if (string.IsNullOrEmpty(vdfFilePath)) {
                _logger.WriteFormatted(LogLevel.Error, "The local file CALREVEL.vdf at '{0}' does not exist - Legacy configuration mode cannot be used.", _configEntryPath);
                // Failure is signalled by null rather than an empty string, and GetDbConnection
                // hands it to SqlConnection unchanged.
                return null;
            }
            _logger.WriteFormatted(LogLevel.Information, "Local configuration mode is being used with file '{0}'.  To avoid local config mode ensure the Calrevel Client Common Components are installed.",Path.GetFileName(vdfFilePath));
            string configString;
            if (!ReadConfig(vdfFilePath, out configString)) {
                return null;
            }
            return ParseVdfContentToSqlConnectionString(configString);
        }

        private string GetVdfUri(string configEntryPath, string filenameOverride) {
            // first attempt to find the application specific vdf
            string vdfFilePath = Path.Combine(configEntryPath, string.Format("{0}.vdf", filenameOverride));
            // With override SQLSERVER and folder D:\Cfg\, the first probe is D:\Cfg\SQLSERVER.vdf.
            // A null override makes it probe a file named just .vdf.
            if (!File.Exists(vdfFilePath)) {
                // if the application specific vdf doesnt exist, check for the Calrevel vdf
                vdfFilePath = Path.Combine(configEntryPath, "CALREVEL.vdf");
                if (!File.Exists(vdfFilePath)) {
                    // if the Calrevel.vdf doesnt exist, there is no fall back position - we fail.
                    return string.Empty;
                }
            }
            return vdfFilePath;
        }

        private static bool ReadConfig(string vdfUri, out string output) {
            output = string.Empty;
            if (!File.Exists(vdfUri)) {
                return false;
            }
            using (BinaryReader reader = new BinaryReader(File.Open(vdfUri, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
                while (reader.BaseStream.Position < reader.BaseStream.Length) {
                    // Each record is an Int16 character count followed by that many characters,
                    // first for the key and then for the value, read with BinaryReader's default
                    // UTF-8 decoding. A file that ends partway through a length throws
                    // EndOfStreamException.
                    short keyLen = reader.ReadInt16();
                    char[] chKey = reader.ReadChars(keyLen);
                    keyLen = reader.ReadInt16();
                    char[] chValue = reader.ReadChars(keyLen);
                    // The leading '|' is added once the first record is read, even if every key is
                    // empty. A keyless file therefore yields "|", while an empty file leaves the
                    // output empty and still returns true.
                    if (string.IsNullOrEmpty(output)) {
                        output = "|";
                    }
                    if (chKey.Any()) {
                        // Two records give "|k1=v1|k2=v2|"; a record with an empty key is skipped.
                        output += string.Format("{0}={1}|", Decrypt(chKey), Decrypt(chValue));
                    }
                }
                return true;
            }
        }

        private static string Decrypt(char[] sourceData) {
            if (sourceData == null || sourceData.Any() == false) {
                return string.Empty;
            }
            const string encryptionKey = "CONFIG_FILE_KEY";
            StringBuilder output = new StringBuilder(sourceData.Length);
            // index starts at -1 so the pre-increment gives the first character key position 0.
            // Each character is XORed with the key character at that position, and the position
            // wraps back to 0 after the last key character.
            int index = -1;
            for (int i = 0; i < sourceData.Length; i++) {
                if (++index >= encryptionKey.Length) {
                    index = 0;
                }
                output.Append((char)(sourceData[i] ^ encryptionKey[index]));
            }
            return output.ToString();
        }

        private static string ParseVdfContentToSqlConnectionString(string content) {
            if (content == null) {
                throw new ArgumentNullException("content");
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            string[] pairs = content.Split(new[] { '|' });
            foreach (var pair in pairs) {
                if (string.IsNullOrEmpty(pair)) {
                    continue;
                }
                // Only the first character names the setting, and the text from index 2 onward is
                // the value, on the expectation of a one-letter key followed by '='. A
                // one-character pair throws ArgumentOutOfRangeException from Substring(2).
                string setting = pair.Substring(0, 1);
                string value = pair.Substring(2);
                // Unrecognised letters are ignored, and a repeated letter overwrites the earlier
                // one, so the last wins.
                switch (setting) {
                    case "S":
                        builder.DataSource = value;
                        break;
                    case "P":
                        builder.Password = value;
                        break;
                    case "D":
                        builder.InitialCatalog = value;
                        break;
                    case "U":
                        builder.UserID = value;
                        break;
                    case "I":
                        // Only an exact "Y" enables integrated security; any other value,
                        // including "y", disables it.
                        builder.IntegratedSecurity = value == "Y";
                        break;
                }
            }
            return builder.ToString();
        }
    }
}
