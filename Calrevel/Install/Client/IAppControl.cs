namespace Calrevel.Install.Client
{
    /// <summary>
    /// An interface for specific access to the legacy Application Settings (App.config)
    /// </summary>
    public interface IAppControl
    {
        /// <summary>
        /// The application is identified by its code string, not by an ApplicationType value.
        /// </summary>
        string GetAppDatabaseType(string appCode);
    }
}
