/*
 * Reads and replaces the current client API identity through a get/set pair.
 */
namespace Calrevel.WebServices.Security
{
    public interface IClientApiIdentityProvider
    {
        ClientApiIdentity GetClientApiIdentity();
        void SetClientApiIdentity(ClientApiIdentity clientApiIdentity);
    }
}
