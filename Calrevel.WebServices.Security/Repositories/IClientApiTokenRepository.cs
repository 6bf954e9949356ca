using System.Collections.Generic;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Repositories
{
    /// <summary>
    /// Token lookup keyed by a string id, plus a full listing; ids are not integers here.
    /// </summary>
    public interface IClientApiTokenRepository
    {
        IEnumerable<ClientApiToken> GetAll();
        ClientApiToken GetById(string id);
    }
}
