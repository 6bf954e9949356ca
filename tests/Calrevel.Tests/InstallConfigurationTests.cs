/*
 * Tests the INI reader and writer, LocalControlFile, its application control and
 * ApplicationService against files in a fresh temp folder. The constructor lays out an install
 * tree: Control/LocalControl.ini names a Database folder and a Library folder, and
 * Library/_INSTALL holds AppControl.ini. Dispose deletes the whole tree. xUnit builds a new
 * instance for each test, so no test sees another's files. WriteVdf writes connection settings in
 * the encoded form that ApplicationService reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Calrevel.Configuration;
using Calrevel.Environment;
using Calrevel.Install.Client;
using Calrevel.Logging;
using Xunit;

namespace Calrevel.Tests
{
    public class InstallConfigurationTests : IDisposable
    {
        private readonly string _install = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _library;
        private readonly string _database;
        private readonly IniConfigService _ini = new IniConfigService();
        private readonly LocalControlFile _localControl;

        public InstallConfigurationTests()
        {
            // Creating Library/_INSTALL also creates Library, and Parent gives Library's path,
            // which LocalControl.ini names as the upgrade source folder.
            _library = Directory.CreateDirectory(Path.Combine(_install, "Library", "_INSTALL")).Parent.FullName;
            _database = Directory.CreateDirectory(Path.Combine(_install, "Database")).FullName;
            Directory.CreateDirectory(Path.Combine(_install, "Control"));
            // Both folder paths are written without a trailing separator, and the later assertions
            // expect one to be added on reading.
            File.WriteAllText(Path.Combine(_install, "Control", "LocalControl.ini"), string.Format(
                "[LOCALVERSION]\nPOS = 5.0.1 (build 7)\n\n[CONTROL]\nDBCONTROLFOLDER_SQLSERVER={0}\nAPPUPGRADESOURCEFOLDER={1}\n", _database, _library));
            File.WriteAllText(Path.Combine(_library, "_INSTALL", "AppControl.ini"), "[APPDATABASETYPE]\nCALREVEL=SQLSERVER\n");
            _localControl = new LocalControlFile(new NullLogger(), _ini, _install);
        }

        public void Dispose()
        {
            Directory.Delete(_install, true);
        }

        /// <summary>
        /// Keeps the named file inside the install tree, so Dispose removes it too.
        /// </summary>
        private string Temp(string name)
        {
            return Path.Combine(_install, name);
        }

        /// <summary>
        /// Splits each name=value pair at its first = and writes the name and then the value as
        /// separate records. Each record is an Int16 character count followed by the characters,
        /// written by BinaryWriter in its default UTF-8. For example, S=cinema-db gives a record of
        /// length 1 and then one of length 9.
        /// </summary>
        private void WriteVdf(string name, params string[] pairs)
        {
            const string key = "CONFIG_FILE_KEY";
            using (var writer = new BinaryWriter(File.Create(Path.Combine(_database, name))))
            {
                foreach (var text in pairs.SelectMany(p => p.Split(new[] { '=' }, 2)))
                {
                    writer.Write((short)text.Length);
                    // Character i of each string is XORed with key character i modulo the key
                    // length, starting again from the key's first character for every string.
                    writer.Write(text.Select((c, i) => (char)(c ^ key[i % key.Length])).ToArray());
                }
            }
        }

        [Fact]
        public void IniSettingsAreReadAndWritten()
        {
            var file = Temp("new.ini");
            var longValue = new string('v', 250);

            // The file does not exist yet, so the read gives the default 1. The read also stores
            // that value, creating the file: the next read, in other letter case and with no
            // default, still gives 1, and SetIniSetting succeeds here. On absent.ini, which was
            // never read, SetIniSetting returns false.
            Assert.Equal("1", _ini.GetIniSetting("Main", "Count", file, "1"));
            Assert.Equal("1", _ini.GetIniSetting("main", "COUNT", file));
            Assert.True(_ini.SetIniSetting("Main", "Count", file, "2"));
            Assert.True(_ini.SetIniSetting("Other", "Long", file, longValue));
            Assert.Equal("2", _ini.GetIniSetting("Main", "Count", file));
            Assert.Equal(longValue, _ini.GetIniSetting("Other", "Long", file));
            // A missing key read with no default gives an empty string, not null.
            Assert.Equal("", _ini.GetIniSetting("Main", "Missing", file));
            Assert.False(_ini.SetIniSetting("Main", "Count", Temp("absent.ini"), "3"));
        }

        [Fact]
        public void IniSectionsListTheirSettingsAndKeys()
        {
            var file = Temp("section.ini");
            // Sixty long lines make section B far larger than section A, so the count of 60 shows
            // that every key comes back, not a cut-off list.
            var many = string.Concat(Enumerable.Range(0, 60).Select(i => string.Format("Key{0:00}=a value long enough to fill the buffer\n", i)));
            File.WriteAllText(file, "[A]\nx = 1\n; note\ny=2\n[B]\n" + many);

            // The section name matches in any letter case. Settings come back as whole lines with
            // their spaces kept, the comment line is left out, and GetIniSectionKeys gives only
            // the names.
            Assert.Equal(new[] { "x = 1", "y=2" }, _ini.GetIniSectionSettings("a", file));
            Assert.Equal(new[] { "x", "y" }, _ini.GetIniSectionKeys("A", file));
            Assert.Equal(60, _ini.GetIniSectionKeys("B", file).Count);
            // A missing section gives an empty list, not null.
            Assert.Empty(_ini.GetIniSectionSettings("C", file));
        }

        [Fact]
        public void LocalControlFileGivesVersionsPathsAndShellCommands()
        {
            // The command is stored before the reads so that the last assertion can read it back.
            _localControl.SetOfflineShellCmd("POS", "offline.exe /pos");

            Assert.Equal("5.0.1 (build 7)", _localControl.GetVersion("POS"));
            // The display version drops the bracketed part: 5.0.1 (build 7) becomes 5.0.1.
            Assert.Equal("5.0.1", _localControl.GetVersionToDisplay("POS"));
            // sqlServer finds the DBCONTROLFOLDER_SQLSERVER entry despite the letter case and
            // comes back with a trailing separator. A database type with no entry gives an empty
            // string.
            Assert.Equal(_database + Path.DirectorySeparatorChar, _localControl.GetConfigEntryPath("sqlServer"));
            Assert.Equal("", _localControl.GetConfigEntryPath("ORACLE"));
            Assert.Equal(_library + Path.DirectorySeparatorChar, _localControl.GetSoftwareLibraryPath());
            Assert.Equal("offline.exe /pos", _localControl.GetOfflineShellCmd("POS"));
        }

        [Fact]
        public void AppDatabaseTypeFallsBackToTheSoftwareLibraryAndIsCopiedLocally()
        {
            var localAppControl = Path.Combine(_install, "Control", "AppControl.ini");
            // The empty local AppControl.ini has no CALREVEL entry. The lookup falls back to the
            // library's copy, and the second assertion shows that the value found is then written
            // into the local file.
            File.WriteAllText(localAppControl, "");

            Assert.Equal("SQLSERVER", _localControl.ApplicationControl.GetAppDatabaseType("CALREVEL"));
            Assert.Equal("SQLSERVER", _ini.GetIniSetting("APPDATABASETYPE", "CALREVEL", localAppControl));
            // A code that is in neither file gives an empty string.
            Assert.Equal("", _localControl.ApplicationControl.GetAppDatabaseType("UNKNOWN"));
        }

        [Fact]
        public void ApplicationServiceReadsTheConnectionStringFromTheVdfFile()
        {
            var service = new ApplicationService(new NullLogger(), _localControl);
            // One file is named after the app code, and the other after SQLSERVER, the database
            // type that AppControl.ini gives for CALREVEL.
            WriteVdf("CALREVEL.vdf", "S=cinema-db", "D=Calrevel", "I=Y");
            WriteVdf("SQLSERVER.vdf", "S=ho-db", "D=CalrevelHO", "U=sa", "P=p@ss");

            var specific = new SqlConnectionStringBuilder(service.GetDbConnectionString("CALREVEL"));
            var connection = service.GetDbConnection("CALREVEL");
            File.Delete(Path.Combine(_database, "SQLSERVER.vdf"));
            // With SQLSERVER.vdf deleted, the connection string now comes from CALREVEL.vdf.
            var fallback = new SqlConnectionStringBuilder(service.GetDbConnectionString("CALREVEL"));

            // While SQLSERVER.vdf exists its settings win over CALREVEL.vdf, as these values from
            // it show.
            Assert.Equal(new object[] { "ho-db", "CalrevelHO", "sa", "p@ss", false },
                new object[] { specific.DataSource, specific.InitialCatalog, specific.UserID, specific.Password, specific.IntegratedSecurity });
            Assert.IsType<SqlConnection>(connection);
            Assert.Equal(specific.ConnectionString, connection.ConnectionString);
            // GetDbConnection returns an unopened SqlConnection built on the same connection
            // string.
            Assert.Equal(ConnectionState.Closed, connection.State);
            Assert.Equal(new object[] { "cinema-db", "Calrevel", true },
                new object[] { fallback.DataSource, fallback.InitialCatalog, fallback.IntegratedSecurity });
            // VISTAHO has no database type and no vdf file here, and this throws ArgumentException
            // rather than giving an empty string.
            Assert.Throws<ArgumentException>(() => service.GetDbConnectionString("VISTAHO"));
        }

        [Fact]
        public void ApplicationTypeComesFromTheAppCode()
        {
            var service = new ApplicationService(new NullLogger(), _localControl);

            // CALREVEL maps to BackOffice, and an unknown code gives Unknown rather than an
            // exception.
            Assert.Equal(ApplicationType.BackOffice, service.GetApplicationType("CALREVEL"));
            Assert.Equal(ApplicationType.Unknown, service.GetApplicationType("NOPE"));
        }
    }
}
