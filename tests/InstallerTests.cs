using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Installer.Tests
{
    // Under Mono the code's "C:\\..." paths are plain file names in the working directory, so
    // each test runs in a new temporary one and puts the old one back afterwards.
    public class InstallerTests : IDisposable
    {
        const string DemoApp = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Product Demo Kit\\BRIVERIA Demo App.exe";
        const string ScreenSaver = "C:\\Windows\\system32\\BRIVERIA.scr";
        const string Desktop = "HKEY_CURRENT_USER\\Control Panel\\Desktop";

        readonly string previousDirectory = Directory.GetCurrentDirectory();
        readonly string workDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public InstallerTests()
        {
            Directory.CreateDirectory(workDirectory);
            Directory.SetCurrentDirectory(workDirectory);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(workDirectory, true);
        }

        [Fact]
        public void InstallStartsScreenSaverInstallerFromItsOwnFolder()
        {
            // A failed start reaches MessageBox.Show, which throws here for want of a display.
            new Installer().Install(new Hashtable());

            Assert.Equal(Path.GetDirectoryName(typeof(Installer).Assembly.Location), Directory.GetCurrentDirectory());
        }

        [Fact]
        public void UninstallClearsTheSettingAndDeletesTheScreenSaver()
        {
            Registry.SetValue(Desktop, "SCRNSAVE.EXE", "BRIVERIA.scr");
            File.WriteAllText(ScreenSaver, "");

            new Installer().Uninstall(new Hashtable());

            Assert.Equal("", Registry.GetValue(Desktop, "SCRNSAVE.EXE", null));
            Assert.False(File.Exists(ScreenSaver));
        }

        [Fact]
        public void DemoKitAppKeepsInstallAndUninstallFromActing()
        {
            File.WriteAllText(DemoApp, "");
            Registry.SetValue(Desktop, "SCRNSAVE.EXE", "BRIVERIA.scr");

            new Installer().Uninstall(new Hashtable());
            new Installer().Install(new Hashtable());

            Assert.Equal("BRIVERIA.scr", Registry.GetValue(Desktop, "SCRNSAVE.EXE", null));
            Assert.Equal(workDirectory, Directory.GetCurrentDirectory());
        }
    }
}
