/*
 * Supplies an application's database connection object and its connection string.
 */
using System.Data;

namespace Calrevel.Install.Client
{
    internal interface IAppDbDetails
    {
        IDbConnection GetDbConnection();
        string GetDbConnectionString();
    }
}
