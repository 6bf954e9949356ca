/*
 * Reads client API permissions from tblClientApiPermission through a DCEngine: all of them, one by
 * name, or those linked to a profile through tblClientApiProfilePermission. Each public method
 * builds a SQL string and hands it to GetPermissions, a lazy iterator that runs the query and maps
 * each row with GetPermission, which converts the stored type text with ParseToPermissionType.
 * Because execution is deferred, the query and any load or mapping failure happen when the caller
 * enumerates, not when the method is called.
 */
using System.Collections.Generic;
using System.Linq;
using Calrevel.Data;
using Calrevel.WebServices.Security.Model;
using ApplicationException = System.ApplicationException;

namespace Calrevel.WebServices.Security.Repositories.DCEngine
{
    public class ClientApiPermissionRepository : IClientApiPermissionRepository
    {
        /// <summary>
        /// Shared by every query and supplied by the caller; this class never disposes it.
        /// </summary>
        private readonly Calrevel.Data.DCEngine _dcEngine;

        public ClientApiPermissionRepository(Calrevel.Data.DCEngine dcEngine)
        {
            _dcEngine = dcEngine;
        }

        public IEnumerable<ClientApiPermission> GetAll()
        {
            var sqlAll = string.Format(@"SELECT * FROM [tblClientApiPermission]");

            return GetPermissions(sqlAll);
        }

        public ClientApiPermission GetByName(string name)
        {
            var sqlByName = string.Format(@"SELECT * FROM [tblClientApiPermission] 
                                      WHERE ClientApiPermission_strName = {0}", 
                                      Calrevel.Data.DCEngine.SQLServerStr(name));

            // SingleOrDefault enumerates the iterator: no row gives null, and two or more rows
            // with the same name throw InvalidOperationException.
            return GetPermissions(sqlByName).SingleOrDefault();
        }

        public IEnumerable<ClientApiPermission> GetByProfileId(int profileId)
        {
            // A permission appears once for each link row of that profile, and an unknown profile
            // id yields an empty sequence.
            var sqlByProfileId = string.Format(@"
                    SELECT [permission].* 
                    FROM [tblClientApiProfilePermission] [profile] 
                    INNER JOIN [tblClientApiPermission] [permission] 
                    ON [profile].[ClientApiPermission_intPermissionID] = [permission].[ClientApiPermission_intPermissionID]
                    WHERE [profile].[ClientApiProfile_intProfileID] = {0}", profileId);


            return GetPermissions(sqlByProfileId);
        }

        /// <summary>
        /// Iterator method: nothing here runs until the first MoveNext, so the GetList failure
        /// exception is raised at enumeration time.
        /// </summary>
        private IEnumerable<ClientApiPermission> GetPermissions(string sql)
        {
            DCList permissions = null;
            if (!_dcEngine.GetList(sql, ref permissions))
            {
                throw new System.Exception("Could not load ClientApiPermissions. Consult DCEngine error logs for details");
            }

            // The DCList is disposed when the loop ends, or earlier if the consumer stops and
            // disposes the enumerator, as foreach and SingleOrDefault do.
            using (permissions)
            {
                while (permissions.MoveNext())
                {
                    yield return GetPermission(permissions);
                }
            }
        }

        private ClientApiPermission GetPermission(DCList data)
        {
            var permission = new ClientApiPermission();
            // These direct casts throw if a column holds DBNull or a value of another type.
            permission.Id = (int)data.FieldValue("ClientApiPermission_intPermissionID");
            permission.Name = (string)data.FieldValue("ClientApiPermission_strName");
            permission.Type = ParseToPermissionType((string)data.FieldValue("ClientApiPermission_strType"));            
            return permission;
        }

        private ClientApiPermissionType ParseToPermissionType(string dbValue)
        {
            // Matching is exact and case-sensitive, so "service" or "Service " falls to the
            // default and throws, which aborts the whole enumeration.
            switch (dbValue)
            {
                case "Service":
                    return ClientApiPermissionType.Service;
                case "Operation":
                    return ClientApiPermissionType.Operation;
                case "Behaviour":
                    return ClientApiPermissionType.Behaviour;
                default:
                    throw new ApplicationException(string.Format("Database value {0} not mapped to a ClientApiPermissionType", dbValue));
            }
        }
    }
}
