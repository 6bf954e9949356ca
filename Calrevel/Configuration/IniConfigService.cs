using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Configuration 
{
    /// <summary>
    /// Passing false makes use of this class a compiler warning, not an error.
    /// </summary>
    [Obsolete("Note that this has been superseeded by the Calrevel.Configuration.INI.IInifileRepository and should not be used. Please transition code to that...", false)]
	public class IniConfigService {
        #region Methods

        /// <summary>
        /// Trims the path, then appends the separator only if it is missing. On Windows "C:\cfg "
        /// becomes "C:\cfg\". A null path throws.
        /// </summary>
        public string AddDirSep(string path) {
			if (path == null) {
				throw new System.ArgumentNullException("path");
			}
			path = path.Trim();
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				return path + Path.DirectorySeparatorChar;
			}
			return path;
		}

        /// <summary>
        /// Gets a value from an INI file's specified section with the given key.  If the 
        /// specified INI file is empty, or the key does not exist, an alternative default 
        /// value is set in the INI file under the specified section, and is also then returned.
        /// </summary>
        /// <param name="sectionName">The section in the INI file.</param>
        /// <param name="key">The key for the setting.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <param name="defaultValue">The default value if none is set in the INI file.</param>
        /// <returns>A <see cref="System.String"/> value.</returns>
        public string GetIniSetting(string sectionName, string key, string iniFile, string defaultValue) {
            // An empty value is treated the same as a missing key, so a key that is present but
            // empty is overwritten with the default.
            string iniValue = GetIniSetting(sectionName, key, iniFile);

            if (!string.IsNullOrEmpty(iniValue)) {
                return iniValue;
            }
            // SetIniSetting refuses files that do not exist, so an empty file is created first.
            // Dispose closes the handle so the write can open the file.
            if (!File.Exists(iniFile)) {
                File.Create(iniFile).Dispose();
            }
            // Value was empty so we need to set to specified default.
            SetIniSetting(sectionName, key, iniFile, defaultValue);
            return defaultValue;
        }

        /// <summary>
        /// Gets a value from an INI file's specified section with the given key.
        /// </summary>
        /// <param name="sectionName">The section in the INI file.</param>
        /// <param name="key">The key for the setting.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <returns>A <see cref="System.String"/> value or an empty string.</returns>
        public virtual string GetIniSetting(string sectionName, string key, string iniFile) {
            string iniValue = string.Empty;
            // A null or empty path returns an empty string without calling Windows.
            if (string.IsNullOrEmpty(iniFile)) {
                return iniValue;
            }
            // GetPrivateProfileString returns size - 1 when the value was cut short, so the buffer
            // doubles until the value fits: 100, 200, 400 and so on. A value of exactly 99
            // characters causes one extra retry at 200.
            uint bufSize = 100;
            StringBuilder returnString;
            while (true) {
                returnString = new StringBuilder((int)bufSize);
                // The empty default makes a missing key or section come back as an empty string.
                uint resultSize = NativeMethods.GetPrivateProfileString(sectionName, key, string.Empty, returnString, bufSize, iniFile);
                if (resultSize != bufSize - 1) {
                    break;
                }
                bufSize = bufSize << 1;
            }
            return returnString.ToString();
        }

        /// <summary>
        /// Sets the value of an INI file setting.
        /// </summary>
        /// <param name="sectionName">The section in the INI file.</param>
        /// <param name="key">The key for the setting.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <param name="value">The value to assign</param>
        /// <returns><c>True</c> if successful, else<c>False</c>.</returns>
        public virtual bool SetIniSetting(string sectionName, string key, string iniFile, string value) {
            // Writes only to an existing file. Returns false for an empty path or a missing file.
            if (string.IsNullOrEmpty(iniFile) || !File.Exists(iniFile)) {
                return false;
            }
            try {
                // First try with the file "as is" first
                bool result = NativeMethods.WritePrivateProfileString(sectionName, key, value, iniFile);
                // If the first write fails, the read-only flag is cleared and the write is tried
                // once more. Any exception in either attempt gives false.
                if (!result) {
                    // if failed, clear the read only flag and try again
                    ClearFileReadOnly(iniFile);
                    result = NativeMethods.WritePrivateProfileString(sectionName, key, value, iniFile);
                }
                return result;
            } catch {
                // if we have an error dont care
                return false;
            }
        }

        /// <summary>
        /// Gets the location of the specified section and its individual
        /// settings along with the length (measured in characters) of each
        /// setting contained within the section.
        /// </summary>
        /// <param name="sectionName">The section in the INI file.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <returns>A string value.  This string value is typically broken
        /// into individual strings by using the null-character ("\0") as a delimiter.
        /// To determine the length of the section, just find a pair of '\0' chars in the string;
        /// the data after the pair is junk and not part of the section.</returns>
        public virtual string GetIniSection(string sectionName, string iniFile) {
            uint bufSize = 1024;
            while (true) {
                // The buffer size is counted in characters, so the byte allocation is bufSize
                // times the size of a char.
                IntPtr returnString = Marshal.AllocCoTaskMem((int)bufSize * sizeof(char));
                uint resultSize = NativeMethods.GetPrivateProfileSection(sectionName, returnString, bufSize, iniFile);
                // GetPrivateProfileSection returns size - 2 when the section was cut short. In
                // that case the buffer is freed and doubled, and the call is repeated.
                if (resultSize != bufSize - 2)
                {
                    // The count leaves out the final terminator but includes the null after the
                    // last entry, so one character is dropped. "a=1\0b=2\0\0" returns 8, and the
                    // string read is "a=1\0b=2". An empty or missing section returns 0 and gives
                    // an empty string.
                    string result = resultSize == 0 ? string.Empty : Marshal.PtrToStringAuto(returnString, (int)resultSize - 1);
                    Marshal.FreeCoTaskMem(returnString);
                    return result;
                }
                Marshal.FreeCoTaskMem(returnString);
                bufSize *= 2;
            }
        }

        /// <summary>
        /// Given the section name and INI file path, returns a collection of strings,
        /// each representing a setting within the specified section.
        /// </summary>
        /// <param name="sectionName">The section name.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <returns>A <see cref="ReadOnlyCollection{String}"/> containing strings 
        /// corresponding to each setting in the specified section.</returns>
        public virtual ReadOnlyCollection<string>
            GetIniSectionSettings(string sectionName, string iniFile) {
                           
            List<string> list = new List<string>();
            string returnString =  GetIniSection(sectionName, iniFile);

            if (!string.IsNullOrEmpty(returnString)) {
                // Splits the text on '\0'. Each piece before a null is trimmed and added, and any
                // non-blank rest after the last null is added as well. "a=1\0b=2" gives "a=1" and
                // "b=2".
                var pos = returnString.IndexOf('\0');
                while (pos != -1) {
                    string item = returnString.Substring(0, pos);
                    returnString = returnString.Substring(item.Length + 1);

                    while (item.Last() == 0) {
                        item = item.Substring(0, item.Length - 1);
                    }

                    list.Add(item.Trim());
                    pos = returnString.IndexOf('\0');
                }

                if (!string.IsNullOrEmpty(returnString.Trim())) {
                    list.Add(returnString);
                }
            }
            return new ReadOnlyCollection<string>(list);
        }

        /// <summary>
        /// Returns all the key names in the specified section.
        /// </summary>
        /// <param name="sectionName">The section name.</param>
        /// <param name="iniFile">The path to the INI file.</param>
        /// <returns>A <see cref="ReadOnlyCollection{String}"/> containing all the key names in the
        /// specified section.</returns>
        public virtual ReadOnlyCollection<string> GetIniSectionKeys(string sectionName, string iniFile) {
            List<string> list = new List<string>();
            foreach (string setting in GetIniSectionSettings(sectionName, iniFile))
            {
                // The key is the text before the first '=', trimmed, so "Port = 80" gives "Port".
                // Entries without '=', or with a blank key, are skipped.
                int posEqual = setting.IndexOf("=", StringComparison.Ordinal);
                if (posEqual != -1)
                {
                    string keyName = setting.Substring(0, posEqual).Trim();
                    if (!string.IsNullOrEmpty(keyName))
                    {
                        list.Add(keyName);
                    }
                }
            }
            return new ReadOnlyCollection<string>(list);
        }

		/// <summary>
		/// Clear file read only.
		/// </summary>
		private static void ClearFileReadOnly(string path) {
			FileInfo fileInfo = new FileInfo(path);
			// XOR clears the flag, since the check above shows it is set. All other attributes
			// stay as they are.
			if ((fileInfo.Attributes & FileAttributes.ReadOnly) != 0) {
				// the file is in readonly state
				fileInfo.Attributes = fileInfo.Attributes ^ FileAttributes.ReadOnly;
			}
		}

        #endregion

        #region Inner Classes

        /// <summary>
        /// Windows profile API imports. CharSet.Auto selects the Unicode entry points on NT-based
        /// Windows. The private constructor prevents instances.
        /// </summary>
        private sealed class NativeMethods {
			[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
			public static extern uint GetPrivateProfileString(string applicationName, string keyName,
				string defaultValue,
				StringBuilder returnedString, uint size, string fileName);

			[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
			public static extern bool WritePrivateProfileString(string applicationName, string keyName,
				string value, string fileName);

			// The following method uses an IntPtr instead of a StringBuilder
			[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
			public static extern uint GetPrivateProfileSection(string applicationName, IntPtr returnedString, uint size, string fileName);

			private NativeMethods() {
			}
		}

        #endregion
    }
}
