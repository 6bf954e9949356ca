/*
 * A single yes/no access check that takes no arguments.
 */
namespace Calrevel.WebServices.Security
{
    public interface ISecurityBehaviour
    {
        bool HasAccess();
    }
}
