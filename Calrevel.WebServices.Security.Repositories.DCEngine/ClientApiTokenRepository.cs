/*
 * Reads client API tokens from tblClientApiToken through a DCEngine, either all rows or the one
 * whose token string matches. Both paths give a SQL string to the lazy GetTokens iterator, which
 * runs the query when first enumerated, maps rows with GetToken and then disposes the DCList. Each
 * token carries the ClientApiProfile_intProfileID value, the same column that profiles are keyed
 * on.
 */
using System.Collections.Generic;
using System.Linq;
using Calrevel.Data;
using Calrevel.WebServices.Security.Model;

namespace Calrevel.WebServices.Security.Repositories.DCEngine
{
    public class ClientApiTokenRepository : IClientApiTokenRepository
    {
        private readonly Calrevel.Data.DCEngine _dcEngine;

        public ClientApiTokenRepository(Calrevel.Data.DCEngine dcEngine)
        {
            _dcEngine = dcEngine;
        }

        public IEnumerable<ClientApiToken> GetAll()
        {
            return GetTokens("SELECT * FROM tblClientApiToken");
        }

        /// <summary>
        /// The id is the token string itself, not a numeric key. It goes through SQLServerStr
        /// before being placed in the WHERE clause.
        /// </summary>
        public ClientApiToken GetById(string id)
        {
            var sqlById = string.Format(@"SELECT *
                                      FROM tblClientApiToken
                                      WHERE ClientApiToken_strToken = {0}", Calrevel.Data.DCEngine.SQLServerStr(id));

            // An unknown token returns null, and duplicate token rows make SingleOrDefault throw.
            return GetTokens(sqlById).SingleOrDefault();
        }

        private IEnumerable<ClientApiToken> GetTokens(string sql)
        {
            DCList tokens = null;
            if (!_dcEngine.GetList(sql, ref tokens))
            {
                throw new System.Exception("Could not load ClientApiToken. Consult DCEngine error logs for details");
            }

            using (tokens)
            {
                while (tokens.MoveNext())
                {
                    yield return GetToken(tokens);
                }
            }
        }

        private ClientApiToken GetToken(DCList data)
        {
            var token = new ClientApiToken();
            token.Token = (string)data.FieldValue("ClientApiToken_strToken");
            // Unlike the other fields, the description is read with "as", so a DBNull or
            // non-string value becomes null instead of throwing.
            token.Description = data.FieldValue("ClientApiToken_strDescription") as string;
            // The profile id is unboxed directly and throws if the column is DBNull.
            token.ProfileId = (int)data.FieldValue("ClientApiProfile_intProfileID");
            return token;
        }
    }
}
