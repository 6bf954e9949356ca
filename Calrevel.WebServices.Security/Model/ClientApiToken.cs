/*
 * A plain data record of a token string, its description and an integer ProfileId.
 */
namespace Calrevel.WebServices.Security.Model
{
    public class ClientApiToken
    {
        public string Token { get; set; }
        public string Description { get; set; }
        public int ProfileId { get; set; }
    }
}
