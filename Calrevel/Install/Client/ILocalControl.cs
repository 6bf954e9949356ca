namespace Calrevel.Install.Client
{
    /// <summary>
    /// A simple interface to abstract away configuration settings, abstracting access to the various sources of configuration settings
    /// (including app.config) and allow for override-able functionality if required in the future.
    /// </summary>
    public interface ILocalControl
    {
        /// <summary>
        /// Legacy App.config access goes through this property rather than through this interface.
        /// </summary>
        IAppControl ApplicationControl { get; }

        string GetVersionOfCustomFiles(string moduleCode);
        string GetVersion(string moduleName);
        string GetVersionToDisplay(string moduleName);
        /// <summary>
        /// Each setter here returns bool to report whether the write took effect. Only
        /// SetOfflineShellCmd returns nothing.
        /// </summary>
        bool SetVersion(string moduleName, string version);
        bool SetCustomFilesVersion(string moduleName, string version);
        /// <summary>
        /// Paths are keyed by database type. A path read back through GetConfigEntryPath is the
        /// form IAppDbDetailsFactory takes.
        /// </summary>
        bool SetConfigEntryPath(string databaseType, string path);
        string GetConfigEntryPath(string databaseType);
        string GetSoftwareLibraryPath();
        bool SetSoftwareLibraryPath(string path);
        string GetInstallPath();
        string ReadSetting(string settingName);
        bool WriteSetting(string settingName, string value);

		/// <summary>
		/// Set the full shell command (file to execute and arguments to supply) to view offline pages for the application
		/// identified by <paramref name="appCode"/>.
		/// </summary>
		/// <param name="appCode">The code of the application that can show its own offline pages</param>
		/// <param name="shellCmd">Shell command that will display offline pages</param>
		void SetOfflineShellCmd(string appCode, string shellCmd);

		/// <summary>
		/// Retrieve the full shell command (file to execute and arguments to supply) to view offline pages for the application
		/// identified by <paramref name="appCode"/>.
		/// </summary>
		/// <param name="appCode">The code of the application that can show its own offline pages</param>
		/// <returns>Shell command that will display offline pages if any, or <c>null</c> if none was set for
		/// the given application</returns>
		string GetOfflineShellCmd(string appCode);
    }
}
