/*
 * Declares a class with no members, so an instance carries no settings and has no behaviour.
 */
namespace Calrevel.WebServices.Security
{
    public class ClientApiTokenSettings
    {
    }
}
