/*
 * Appends a page to a URL, adding a slash only when one is missing: "site" and "site/" with "p"
 * both give "site/p".
 */
namespace Calrevel.Utilities
{
    public static class UrlUtilities
    {
        public static string AppendPageToUrl(string page, string url)
        {
            return AddTrailingSlashToUrl(url) + page;
        }

        public static string AddTrailingSlashToUrl(string url)
        {
            return url + (url.EndsWith("/") ? "" : "/");
        }
    }
}
