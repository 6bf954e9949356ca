/*
 * Declares a request class with no members, so it carries no data.
 */
namespace Calrevel.WebServices.Security.Services.Requests.ApiAuthorization
{
    public class AuthorizeBehaviourRequest
    {
    }
}
