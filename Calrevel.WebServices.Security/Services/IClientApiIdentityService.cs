namespace Calrevel.WebServices.Security.Services
{
    /// <summary>
    /// Read-only: returns the client API identity and, unlike IClientApiIdentityProvider, has no
    /// setter.
    /// </summary>
    public interface IClientApiIdentityService
    {
        ClientApiIdentity GetClientApiIdentity();
    }
}
