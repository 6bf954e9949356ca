/*
 * Reads and writes settings in Control\LocalControl.ini under an install folder through
 * IniConfigService: module versions, custom-file versions, per-database-type control folders, the
 * software library folder, the install target and offline launch commands. Getters trim values or
 * append a directory separator as each caller needs. Setters return the IniConfigService result
 * and log failures at Trace. ApplicationControl recovers the install folder from the stored path
 * and passes it, with the software library path, to a new AppControlFile on each access.
 */
using System;
using System.Globalization;
using System.IO;
using Calrevel.Configuration;
using Calrevel.Logging;

namespace Calrevel.Install.Client {
    /// <summary>
    /// Queries the LocalControl.ini file to ascertain the configured local control data.  This is 
    /// dependent upon the Calrevel.Configuration.IniConfigService to operate.
    /// </summary>
    public class LocalControlFile : ILocalControl {
        #region Fields

        private readonly ILogger _logger;
        private readonly IniConfigService _configService;
        private readonly string _localControlPath;

        #endregion

        #region Constructors

        public LocalControlFile(ILogger logger, IniConfigService configService, string installPath) {
            if (logger == null) {
                throw new ArgumentNullException("logger");
            }
            if (configService == null) {
                throw new ArgumentNullException("configService");
            }
            _logger = logger;
            _configService = configService;
            // Path.Combine throws on a null installPath; C:\App gives
            // C:\App\Control\LocalControl.ini.
            _localControlPath = Path.Combine(Path.Combine(installPath, "Control"), "LocalControl.ini");
        }

        #endregion

        #region ILocalControl Members

        public IAppControl ApplicationControl {
            get {
                // The two GetDirectoryName calls strip LocalControl.ini and then Control, so
                // C:\App\Control\LocalControl.ini goes back to C:\App.
                string installPath = Path.GetDirectoryName(Path.GetDirectoryName(_localControlPath));
                // A new AppControlFile is built on every read, so a changed APPUPGRADESOURCEFOLDER
                // is picked up on the next access. If that setting is missing, AppControlFile's
                // AddDirSep turns the empty path into a lone separator.
                return new AppControlFile(_logger, _configService, installPath, GetSoftwareLibraryPath());
            }
        }

        public string GetVersionOfCustomFiles(string moduleCode) {
            // Gives an empty string when the key or the file is missing, because GetIniSetting
            // reads with an empty default.
            return _configService.GetIniSetting("LOCALCUSTOMVERSION", moduleCode, _localControlPath).Trim();
        }

        public string GetVersion(string moduleName) {
            return _configService.GetIniSetting("LOCALVERSION", moduleName, _localControlPath).Trim();
        }

        public string GetVersionToDisplay(string moduleName) {
            string version = GetVersion(moduleName);
            // Keeps only the text before the first space, so "5.2.1 beta" becomes "5.2.1". An
            // empty version, or one without spaces, is returned unchanged.
            int pos = version.IndexOf(" ");
            if (pos > -1) {
                version = version.Substring(0, pos);
            }
            return version;
        }

        /// <summary>
        /// Sets the version saved in the localcontrol file.
        /// </summary>
        /// <param name="moduleName">The module name.</param>
        /// <param name="version">The version to set.</param>
        /// <returns><c>true</c> if version was set successfully.</returns>
        public bool SetVersion(string moduleName, string version) {
            // Fails when LocalControl.ini does not exist, without creating the file, because
            // SetIniSetting checks File.Exists first; this holds for every setter here.
            bool success = _configService.SetIniSetting("LOCALVERSION", moduleName, _localControlPath, version);
            if (!success) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Unable to write version to localcontrol file '{2}', section [LOCALVERSION], key '{3}'", "clsLocalControlFile", "SetVersion", _localControlPath, moduleName);
            }
            return success;
        }

        /// <summary>
        /// Sets the custom files version saved in the localcontrol file.
        /// </summary>
        /// <param name="moduleName">The module name.</param>
        /// <param name="version">The version to set.</param>
        /// <returns><c>true</c> if version was set successfully.</returns>
        public bool SetCustomFilesVersion(string moduleName, string version) {
            bool success = _configService.SetIniSetting("LOCALCUSTOMVERSION", moduleName, _localControlPath, version);
            if (!success) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Unable to write CustomFilesVersion to localcontrol file '{2}', section [LOCALCUSTOMVERSION], key '{3}'", "clsLocalControlFile", "SetCustomFilesVersion", _localControlPath, moduleName);
            }
            return success;
        }

        /// <summary>
        /// Sets the configuration VDL/EDF folder path for the given database type.
        /// </summary>
        /// <param name="databaseType">The database type.</param>
        /// <param name="path">The path to the configuration EDF/VDL folder.</param>
        /// <returns><c>true</c> if setting was stored successfully.</returns>
        public bool SetConfigEntryPath(string databaseType, string path) {
            // The key is built with invariant upper-casing so it matches GetConfigEntryPath;
            // sqlserver gives DBCONTROLFOLDER_SQLSERVER. A null databaseType throws at ToUpper.
            string key = string.Format("DBCONTROLFOLDER_{0}", databaseType.ToUpper(CultureInfo.InvariantCulture));
            bool success = _configService.SetIniSetting("CONTROL", key, _localControlPath, path);
            if (!success) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Unable to write DBControlFolder setting to localcontrol file, section [CONTROL], key '{2}' in file '{3}'", "clsLocalControlFile", "SetDBControlFolderName", key, _localControlPath);
            }
            return success;
        }

        public string GetConfigEntryPath(string databaseType) {
            // A blank type is logged and answered with an empty string, without querying any
            // DBCONTROLFOLDER_ key.
            if (string.IsNullOrEmpty(databaseType)) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Database type was blank.", "clsLocalControlFile", "GetDBControlFolderName");
                return string.Empty;
            }
            string iniKey = string.Format("DBCONTROLFOLDER_{0}", databaseType.ToUpper(CultureInfo.InvariantCulture));
            string dbc = _configService.GetIniSetting("CONTROL", iniKey, _localControlPath).Trim();
            if (string.IsNullOrEmpty(dbc)) {
                return string.Empty;
            }
            // The folder always comes back ending in a separator, so D:\Config becomes D:\Config\.
            return _configService.AddDirSep(dbc);
        }

        public string GetSoftwareLibraryPath() {
            // The value is not trimmed before the empty check, so a whitespace-only value passes
            // it and AddDirSep then trims it down to a lone separator.
            string softwareLibraryPath = _configService.GetIniSetting("CONTROL", "APPUPGRADESOURCEFOLDER", _localControlPath);
            if (string.IsNullOrEmpty(softwareLibraryPath)) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Upgrade Source Folder not specified. {2}: [CONTROL]\\APPUPGRADESOURCEFOLDER not found.", "clsLocalControlFile", "GetAppUpgradeSourceFolder", _localControlPath);
                return string.Empty;
            }
            return _configService.AddDirSep(softwareLibraryPath);
        }

        public bool SetSoftwareLibraryPath(string path) {
            bool success = _configService.SetIniSetting("CONTROL", "APPUPGRADESOURCEFOLDER", _localControlPath, path);
            if (!success) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Unable to write AppUpGradeSourceFolder setting to localcontrol file, section [CONTROL], key 'APPUPGRADESOURCEFOLDER' in file '{2}'", "clsLocalControlFile", "SetAppUpgradeSourceFolder", _localControlPath);
            }
            return success;
        }

        public string GetInstallPath() {
            // There is no empty check here: a missing INSTALLTARGETFOLDER yields a lone directory
            // separator from AddDirSep.
            return _configService.AddDirSep(_configService.GetIniSetting("CONTROL", "INSTALLTARGETFOLDER", _localControlPath));
        }

        public string ReadSetting(string settingName) {
            // Returns the raw, untrimmed [CONTROL] value; a missing key gives an empty string.
            return _configService.GetIniSetting("CONTROL", settingName, _localControlPath);
        }

        public bool WriteSetting(string settingName, string value) {
            bool result = _configService.SetIniSetting("CONTROL", settingName, _localControlPath, value);
            if (!result) {
                _logger.WriteFormatted(LogLevel.Trace, "{0}.{1} Unable to write setting to localcontrol file, section [CONTROL], key '{2}' in file '{3}'", "clsLocalControlFile", "WriteSetting", settingName, _localControlPath);
            }
            return result;
        }

        public void SetOfflineShellCmd(string appCode, string shellCmd) {
            // Writes only when the stored command differs, ignoring case, so an unchanged command
            // leaves the file untouched. The result of the write is discarded.
            if (string.Compare(GetOfflineShellCmd(appCode), shellCmd, StringComparison.OrdinalIgnoreCase) != 0) {
                _configService.SetIniSetting("OFFLINEProgramToLaunch", appCode, _localControlPath, shellCmd);
            }
        }

        public string GetOfflineShellCmd(string appCode) {
            return _configService.GetIniSetting("OFFLINEProgramToLaunch", appCode, _localControlPath);
        }

        #endregion
    }
}
