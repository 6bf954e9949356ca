/*
 * A plain data record of an integer Id, a Name and a ClientApiPermissionType, all freely settable.
 */
namespace Calrevel.WebServices.Security.Model
{
    public class ClientApiPermission
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public ClientApiPermissionType Type { get; set; }
    }
}
