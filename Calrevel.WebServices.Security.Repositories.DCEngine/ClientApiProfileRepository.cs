/*
 * Loads client API profiles, each with an id and a name, from tblClientApiProfile through a
 * DCEngine. GetAll, GetById and GetByName each build a SQL string and pass it to the lazy
 * GetProfiles iterator. That iterator runs the query on first enumeration, maps each row with
 * GetProfile and disposes the result list when enumeration ends.
 */
using System.Collections.Generic;
using System.Linq;
using Calrevel.Data;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Repositories.DCEngine
{
    public class ClientApiProfileRepository : IClientApiProfileRepository
    {
        private readonly Calrevel.Data.DCEngine _dcEngine;

        public ClientApiProfileRepository(Calrevel.Data.DCEngine dcEngine)
        {
            _dcEngine = dcEngine;
        }

        public IEnumerable<ClientApiProfile> GetAll()
        {
            var sqlAll = string.Format(@"SELECT * FROM tblClientApiProfile");

            return GetProfiles(sqlAll);
        }

        public ClientApiProfile GetById(int id)
        {
            // The int is formatted straight into the text, so for id 7 the condition reads
            // ClientApiProfile_intProfileID = 7.
            var sqlById = string.Format(@"
                            SELECT *
                            FROM   tblClientApiProfile
                            WHERE  ClientApiProfile_intProfileID = {0}", id);

            // No matching row returns null, and more than one row makes SingleOrDefault throw.
            return GetProfiles(sqlById).SingleOrDefault();
        }

        public ClientApiProfile GetByName(string name)
        {
            var sqlByName = string.Format(@"
                            SELECT *
                            FROM   tblClientApiProfile
                            WHERE  ClientApiProfile_strName = {0}", Calrevel.Data.DCEngine.SQLServerStr(name));


            // The name goes through SQLServerStr before it is placed in the WHERE clause. A
            // missing name returns null, and duplicate names throw.
            return GetProfiles(sqlByName).SingleOrDefault();
        }

        private IEnumerable<ClientApiProfile> GetProfiles(string sql)
        {
            DCList profiles = null;
            // Because this is an iterator, the exception is raised on first enumeration, not when
            // a public method returns.
            if (!_dcEngine.GetList(sql, ref profiles))
            {
                throw new System.Exception("Could not load ClientApiProfiles. Consult DCEngine error logs for details");
            }

            using (profiles)
            {
                while (profiles.MoveNext())
                {
                    yield return GetProfile(profiles);
                }
            }
        }

        private ClientApiProfile GetProfile(DCList data)
        {
            var profile = new ClientApiProfile();
            // These direct casts throw if either column holds DBNull or a value of another type.
            profile.Id = (int)data.FieldValue("ClientApiProfile_intProfileID");
            profile.Name = (string)data.FieldValue("ClientApiProfile_strName");
            return profile;
        }
    }
}
