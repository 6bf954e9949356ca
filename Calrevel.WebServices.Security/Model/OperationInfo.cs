/*
 * Declares a class with no members, so an instance carries no data and does nothing.
 */
namespace Calrevel.WebServices.Security.Model
{
    public class OperationInfo
    {
    }
}
