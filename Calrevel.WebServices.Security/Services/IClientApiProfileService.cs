using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Services
{
    /// <summary>
    /// Fetches a profile by integer id, plus a parameterless getter for the anonymous profile.
    /// </summary>
    public interface IClientApiProfileService
    {
        ClientApiProfile GetProfile(int profileId);
        ClientApiProfile GetAnonymousProfile();
    }
}
