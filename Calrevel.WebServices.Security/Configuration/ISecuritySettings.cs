/*
 * Read-only switches for authentication, HTTPS, metadata publishing and the anonymous profile's
 * name.
 */
namespace Calrevel.WebServices.Security.Configuration
{
    public interface ISecuritySettings
    {
        bool EnableAuthentication { get; }
        string AnonymousProfileName { get; }
        bool RequireHttpsConnections { get; }
        bool PublishServiceMetadata { get; }
    }
}
