using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;

namespace Installer
{
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        public Installer()
        {
        }

        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);

            if (!File.Exists("C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Product Demo Kit\\BRIVERIA Demo App.exe"))
            {
                try
                {
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ScreenSaverInstaller.exe");
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Set Screen Saver autorun failed");
                }
            }
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);

            try
            {
                if (!File.Exists("C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Product Demo Kit\\BRIVERIA Demo App.exe"))
                {
                    set_nfc_registry("");
                    File.Delete("C:\\Windows\\system32\\BRIVERIA.scr");
                    File.Delete("C:\\Windows\\SysWOW64\\BRIVERIA.scr");
                }
            }
            catch (Exception)
            {

            }
        }

        public Boolean set_nfc_registry(string value)
        {
            String keyName = "Control Panel\\Desktop";
            RegistryKey key;
            key = Registry.CurrentUser;
            RegistryKey rk = key.OpenSubKey(keyName, true);
            if (rk == null)
            {
                rk = key.CreateSubKey(keyName);
            }
            rk.SetValue("SCRNSAVE.EXE", value, RegistryValueKind.String);
            rk.Close();
            return true;
        }
    }
}
