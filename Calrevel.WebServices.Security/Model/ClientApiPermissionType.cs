namespace Calrevel.WebServices.Security.Model
{
    /// <summary>
    /// Three permission kinds, service, operation and behaviour, with underlying values 0 to 2 in
    /// declaration order.
    /// </summary>
    public enum ClientApiPermissionType
    {
        Service,
        Operation,
        Behaviour
    }
}
