using System;
using System.IO;
using Microsoft.Win32;
using System.Security.AccessControl;
using Calrevel.Logging;

namespace Calrevel.Environment
{
    /// <summary>
    /// Defines the Calrevel environment settings, such as Calrevel Root folder, Config folder, Log folder, etc.
    /// </summary>
    public class EnvironmentService
    {
        const string DIR_LOG = "Log";
        const string DIR_CONFIG = "Config";
        const string DIR_CACHE = "Cache";
        const string DIR_TEMP = "Temp";

        private readonly ILogger _logger;

        public EnvironmentService(ILogger logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            _logger = logger;
        }

        public DirectoryInfo GetCalrevelRootFolder()
        {
            // The registry is read again on every call; nothing is cached.
            string calrevelInstallPath = GetCalrevelInstallPathFromReg();

            if (string.IsNullOrEmpty(calrevelInstallPath) == false)
            {
                return new DirectoryInfo(calrevelInstallPath);
            }
            // Null when the registry gives no path or the path is not an existing directory.
            return null;
        }

        public DirectoryInfo GetCalrevelDataFolder()
        {
            // An empty subfolder name means the root folder itself is returned.
            return GetDataPath(string.Empty);
        }

        public DirectoryInfo GetCalrevelConfigFolder()
        {
            return GetDataPath(DIR_CONFIG);
        }

        public DirectoryInfo GetCalrevelLogFolder()
        {
            return GetDataPath(DIR_LOG);
        }

        public DirectoryInfo GetCalrevelTempFolder()
        {
            return GetDataPath(DIR_TEMP);
        }

        /// <summary>
        /// Queries the Windows registry to determine the Root folder of the Calrevel installation.
        /// </summary>
        /// <returns>A string denoting the full path to the Calrevel installation, or null if it could not be found.</returns>
        private string GetCalrevelInstallPathFromReg()
        {
            string installPath = string.Empty;
            RegistryKey calrevelKey = null;

            try
            {
                // first try x64 location
                calrevelKey =
                    Registry.LocalMachine.OpenSubKey(
                        @"Software\Microsoft\Windows\CurrentVersion\Uninstall\CalrevelEntertainmentClient",
                        RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues);

                if (calrevelKey == null)
                {
                    // second try x32 location
                    calrevelKey =
                        Registry.LocalMachine.OpenSubKey(
                            @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\CalrevelEntertainmentClient",
                            RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues);
                }

                // If neither key exists, or InstallLocation is missing, this throws. The catch
                // below turns that into a logged warning and an empty path.
                installPath = calrevelKey.GetValue("InstallLocation").ToString();
            }
            catch (Exception ex)
            {
                _logger.WriteException(LogLevel.Warning, ex, "Failed to access the Calrevel install registry keys.", true);
            }
            finally
            {
                // The key is closed whether or not reading the value succeeded.
                if (calrevelKey != null)
                {
                    calrevelKey.Close();
                }
            }

            // An empty path logs a second warning. A path that is set but missing on disk returns
            // null without logging.
            if (string.IsNullOrEmpty(installPath))
            {
                _logger.WriteFormatted(LogLevel.Warning, "Failed to access the Calrevel Install registry keys: The Calrevel install path returned an empty value.");
            }
            else
            {
                if (Directory.Exists(installPath))
                {
                    return installPath;
                }
            }
            return null;
        }

        /// <summary>
        /// Queries the file system to determine if the given data folder exists.   If not,
        /// an attempt to create the complete path is then performed.   If this fails, an exception is thrown.
        /// </summary>
        private DirectoryInfo GetDataPath(string subfolderName)
        {
            DirectoryInfo dir = GetCalrevelRootFolder();
            if (dir != null && string.IsNullOrEmpty(subfolderName) == false)
            {
                // CreateSubdirectory creates the folder when missing, so the Config, Log and Temp
                // getters can create directories on disk. It throws if creation fails.
                dir = dir.CreateSubdirectory(subfolderName);
            }

            // Also rechecks the root folder, which may have been removed since the registry
            // lookup.
            if (dir != null && dir.Exists)
            {
                return dir;
            }
            return null;
        }
    }
}
