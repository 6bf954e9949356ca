using Calrevel.WebServices.Security.Services.Responses.ApiAuthentication;

namespace Calrevel.WebServices.Security.Services
{
    /// <summary>
    /// Two authentication overloads: one with no token argument, one given an explicit API token
    /// string.
    /// </summary>
    public interface IApiAuthenticationService
    {
        AuthenticateResponse Authenticate();
        AuthenticateResponse Authenticate(string apiToken);
    }
}
