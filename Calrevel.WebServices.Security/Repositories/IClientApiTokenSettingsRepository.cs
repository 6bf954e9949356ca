namespace Calrevel.WebServices.Security.Repositories
{
    /// <summary>
    /// Returns the client API token settings object and takes no parameters.
    /// </summary>
    public interface IClientApiTokenSettingsRepository
    {
        ClientApiTokenSettings GetClientApiTokenSettings();
    }
}
