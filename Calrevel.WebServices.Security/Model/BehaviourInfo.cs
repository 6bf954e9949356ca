/*
 * Declares a class with no members, so it holds no data and no behaviour.
 */
namespace Calrevel.WebServices.Security.Model
{
    public class BehaviourInfo
    {
    }
}
