/*
 * Produces an IAppDbDetails from a configuration entry path string.
 */
namespace Calrevel.Install.Client
{
    internal interface IAppDbDetailsFactory
    {
        IAppDbDetails GetAppDbDetails(string configEntryPath);
    }
}
