/*
 * Checks that EnvironmentService takes its root and data folders from the InstallLocation value of
 * an Uninstall key under HKEY_LOCAL_MACHINE. It puts Config, Log and Temp beneath that folder,
 * creates Temp, and returns null once the key is gone. The test writes to the real registry, so it
 * needs rights to do so. Being in the Static state collection keeps it from running in parallel
 * with the other tests of that collection.
 */
using System;
using System.IO;
using Calrevel.Environment;
using Calrevel.Logging;
using Microsoft.Win32;
using Xunit;

namespace Calrevel.Tests
{
    [Collection("Static state")]
    public class EnvironmentServiceTests
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\CalrevelEntertainmentClient";

        [Fact]
        public void FoldersLieUnderTheRegistrysInstallLocation()
        {
            var install = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var service = new EnvironmentService(new NullLogger());
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
            {
                key.SetValue("InstallLocation", install);
            }
            try
            {
                Assert.Equal(install, service.GetCalrevelRootFolder().FullName);
                Assert.Equal(install, service.GetCalrevelDataFolder().FullName);
                Assert.Equal(Path.Combine(install, "Config"), service.GetCalrevelConfigFolder().FullName);
                Assert.Equal(Path.Combine(install, "Log"), service.GetCalrevelLogFolder().FullName);
                Assert.Equal(Path.Combine(install, "Temp"), service.GetCalrevelTempFolder().FullName);
                // The install folder starts out empty, so the presence of Temp here shows that the
                // service created it.
                Assert.True(Directory.Exists(Path.Combine(install, "Temp")));
            }
            finally
            {
                // The finally block keeps a failed assertion from leaving the key and folder
                // behind. Deleting the key first also lets the last two assertions check the case
                // of no install.
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey);
                Directory.Delete(install, true);
            }

            Assert.Null(service.GetCalrevelRootFolder());
            Assert.Null(service.GetCalrevelLogFolder());
        }
    }
}
