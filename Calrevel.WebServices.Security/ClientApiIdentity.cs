/*
 * Declares a class with no members, so an instance holds no data and does nothing.
 */
namespace Calrevel.WebServices.Security
{
    public class ClientApiIdentity
    {
    }
}
