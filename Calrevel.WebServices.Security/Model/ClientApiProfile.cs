/*
 * A plain data record of an integer Id and a Name, both freely settable, with no behaviour.
 */
namespace Calrevel.WebServices.Security.Model
{
    public class ClientApiProfile
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
