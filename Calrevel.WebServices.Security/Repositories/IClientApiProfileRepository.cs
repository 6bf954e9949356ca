using System.Collections.Generic;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Repositories
{
    /// <summary>
    /// Read-only profile lookups by integer id or by name, or all at once; it has no write methods.
    /// </summary>
    public interface IClientApiProfileRepository
    {
        IEnumerable<ClientApiProfile> GetAll();
        ClientApiProfile GetById(int id);
        ClientApiProfile GetByName(string name);
    }
}
