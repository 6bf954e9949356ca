/*
 * Supplies an API token as a string, taking no arguments.
 */
namespace Calrevel.WebServices.Security
{
    public interface IApiTokenProvider
    {
        string GetApiToken();
    }
}
