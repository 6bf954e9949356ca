/*
 * Declares a response class with no members, so it carries no data.
 */
namespace Calrevel.WebServices.Security.Services.Responses.ApiAuthentication
{
    public class AuthenticateResponse
    {
    }
}
