/*
 * Runs the security repositories against an in-memory SQLite database that each test builds fresh.
 * The constructor loads the schema script from the test output folder and inserts a few profiles,
 * tokens, permissions and profile links. It then wraps the open connection in a DCEngine, which
 * each test hands to a repository. xUnit creates a new class instance per test, so no test sees
 * another's rows, and Dispose closes the connection, which drops that database.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Calrevel.Data;
using Calrevel.Logging;
using Calrevel.WebServices.Security.Model;
using Calrevel.WebServices.Security.Repositories.DCEngine;
using Xunit;

namespace Calrevel.Tests
{
    public class SecurityRepositoriesTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the connection is already
        /// open when the constructor calls Execute.
        /// </summary>
        private readonly IDbConnection _connection = Open();
        private readonly DCEngine _engine;

        private static IDbConnection Open()
        {
            var connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
            // A ":memory:" database belongs to this one connection, so any other connection from
            // Open starts with no tables at all.
            connection.ConnectionString = "Data Source=:memory:";
            connection.Open();
            return connection;
        }

        public SecurityRepositoriesTests()
        {
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientApiSecurity.sql")));
            // The doubled quote is SQL escaping, so profile 2 is stored as O'Brien. Token T2 has a
            // NULL description, and permission 4 has the type 'Bogus', which has no
            // ClientApiPermissionType member. Profile 2 is linked to permissions 1 and 3.
            Execute(@"INSERT INTO tblClientApiProfile VALUES (1, 'Anonymous'), (2, 'O''Brien');
                      INSERT INTO tblClientApiToken VALUES ('T1', 'Kiosk', 1), ('T2', NULL, 2);
                      INSERT INTO tblClientApiPermission VALUES (1, 'Pricing', 'Service'), (2, 'GetPrice', 'Operation'), (3, 'Refund', 'Behaviour'), (4, 'Odd', 'Bogus');
                      INSERT INTO tblClientApiProfilePermission VALUES (2, 1), (2, 3);");
            _engine = new DCEngine(_connection, new NullLogger());
        }

        private void Execute(string sql)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        [Fact]
        public void TokensAreReadWithTheirProfile()
        {
            var repository = new ClientApiTokenRepository(_engine);

            var token = repository.GetById("T2");

            // Assert.Equal compares sequences in order, so GetAll must return T1 before T2.
            Assert.Equal(new[] { "T1", "T2" }, repository.GetAll().Select(t => t.Token));
            Assert.Equal(2, token.ProfileId);
            Assert.Null(token.Description);
            Assert.Equal("Kiosk", repository.GetById("T1").Description);
            // An unknown id gives null rather than an exception.
            Assert.Null(repository.GetById("nope"));
        }

        [Fact]
        public void ProfilesAreReadByIdAndByNameWithAQuote()
        {
            var repository = new ClientApiProfileRepository(_engine);

            Assert.Equal(2, repository.GetAll().Count());
            Assert.Equal("O'Brien", repository.GetById(2).Name);
            Assert.Equal(2, repository.GetByName("O'Brien").Id);
            Assert.Null(repository.GetByName(null));
        }

        [Fact]
        public void PermissionsAreReadByNameAndProfileAndAnUnknownTypeIsRefused()
        {
            var repository = new ClientApiPermissionRepository(_engine);

            var refund = repository.GetByName("Refund");

            Assert.Equal(3, refund.Id);
            Assert.Equal(ClientApiPermissionType.Behaviour, refund.Type);
            Assert.Equal(ClientApiPermissionType.Operation, repository.GetByName("GetPrice").Type);
            // Sorting first keeps the check independent of the order in which the query returns
            // linked permissions.
            Assert.Equal(new[] { "Pricing", "Refund" }, repository.GetByProfileId(2).Select(p => p.Name).OrderBy(n => n));
            // ToList reads the whole sequence, so the Bogus row is reached whether GetAll reads
            // rows eagerly or while enumerating.
            var error = Assert.Throws<ApplicationException>(() => repository.GetAll().ToList());
            Assert.Contains("Bogus", error.Message);
        }

        [Fact]
        public void AFailingQueryGivesCouldNotLoad()
        {
            // This engine gets its own new empty database without the schema, so the profile query
            // fails.
            var repository = new ClientApiProfileRepository(new DCEngine(Open(), new NullLogger()));

            // Assert.Throws matches the exact type, so the failure must surface as a plain
            // Exception, not a subclass.
            var error = Assert.Throws<Exception>(() => repository.GetAll().ToList());

            Assert.StartsWith("Could not load ClientApiProfiles", error.Message);
        }
    }
}
