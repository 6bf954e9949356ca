using System.Collections.Generic;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Repositories
{
    /// <summary>
    /// Read-only lookup of client API permissions: every one, a single one by name, or the set tied
    /// to a profile id.
    /// </summary>
    public interface IClientApiPermissionRepository
    {
        IEnumerable<ClientApiPermission> GetAll();
        ClientApiPermission GetByName(string name);
        IEnumerable<ClientApiPermission> GetByProfileId(int profileId);
    }
}
