using System.Data.SqlClient;
using System.IO;
using Calrevel.Configuration;
using Calrevel.Logging;

namespace Calrevel.Install.Client {
    /// <summary>
    ///  Queries the AppControl.ini file to ascertain the configured app control data.  
    /// </summary>
    public class AppControlFile : IAppControl {
        private readonly ILogger _logger;
        private readonly IniConfigService _configService;
        private readonly string _appControlPath;
        private readonly string _softwareLibraryPath;

        /// <summary>
        /// installPath and softwareLibraryPath are not null-checked here; Path.Combine throws on
        /// null.
        /// </summary>
        public AppControlFile(ILogger logger, IniConfigService configService, string installPath, string softwareLibraryPath) {
            if (logger == null) {
                throw new System.ArgumentNullException("logger");
            }
            if (configService == null) {
                throw new System.ArgumentNullException("configService");
            }
            _logger = logger;
            _configService = configService;
            // The local file is <installPath>\Control\AppControl.ini.
            _appControlPath = Path.Combine(Path.Combine(installPath, "Control"), "AppControl.ini");
			_softwareLibraryPath = _configService.AddDirSep(softwareLibraryPath);
        }

        /// <summary>
        /// Get the application database type such as SQLSERVER or ORACLE5.  If not found for the specified
        /// appcode, an empty string is returned.
        /// </summary>
        /// <param name="appCode">The application code, such as "CALREVEL" or "VCO"</param>
        /// <returns>A <see cref="System.String"/> or an empty string if not found.</returns>
        public string GetAppDatabaseType(string appCode) {
            // first look in the local config file
            string dbType = _configService.GetIniSetting("APPDATABASETYPE", appCode, _appControlPath).Trim();
            // A local value wins; the shared library file is only consulted when the local value
            // is empty.
            if (string.IsNullOrEmpty(dbType) == false) {
                return dbType;
            }
            // attempt to get value from the software library root config file
            string installControlFilePath = BuildInstallConfigUri(_softwareLibraryPath, "AppControl.ini");
            dbType = _configService.GetIniSetting("APPDATABASETYPE", appCode, installControlFilePath).Trim();
            if (dbType != string.Empty) {
                // Copies the value from the shared file into the local file so later calls find it
                // locally first.
                _configService.SetIniSetting("APPDATABASETYPE", appCode, _appControlPath, dbType);
                return dbType;
            }
            // Logged at Trace only, because a missing entry means the software is not installed
            // rather than an error.
            _logger.WriteFormatted(LogLevel.Trace,
                "{0}.{1} Software not installed for this application. No databasetype specified for Appcode '{2}' in client appcontrol file '{3}' or in Appserver master file '{4}'.",
                 "clsAppControl", "GetAppDatabaseType", appCode, _appControlPath, installControlFilePath);

            // Returns an empty string, never null, when neither file has an entry.
            return string.Empty;
        }

        /// <summary>
        /// The shared file is &lt;softLibRoot&gt;\_INSTALL\&lt;configFilename&gt;.
        /// </summary>
        private string BuildInstallConfigUri(string softLibRoot, string configFilename) {
            return Path.Combine(Path.Combine(softLibRoot, "_INSTALL"), configFilename);
        }
    }
}
