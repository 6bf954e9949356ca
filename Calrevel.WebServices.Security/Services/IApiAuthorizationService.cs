using Calrevel.WebServices.Security.Model;
using Calrevel.WebServices.Security.Services.Requests.ApiAuthorization;
using Calrevel.WebServices.Security.Services.Responses.ApiAuthorization;

namespace Calrevel.WebServices.Security.Services
{
    /// <summary>
    /// Authorization entry points taking request objects: a general Authorize and one for
    /// behaviours, both returning an AuthorizeResponse.
    /// </summary>
    public interface IApiAuthorizationService
    {
        AuthorizeResponse Authorize(AuthorizeRequest request);
        AuthorizeResponse AuthorizeBehaviour(AuthorizeBehaviourRequest request);
    }
}
