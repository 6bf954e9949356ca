using System.Collections.Generic;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Services
{
    /// <summary>
    /// Maps an operation to a sequence of required permissions, but a behaviour to a single
    /// permission.
    /// </summary>
    public interface IClientApiPermissionService
    {
        IEnumerable<ClientApiPermission> GetRequiredPermissions(OperationInfo operation);
        ClientApiPermission GetRequiredPermission(BehaviourInfo behaviour);
    }
}
