/*
 * Installs a screen saver when the window is built. The constructor looks for a demo video in four
 * fixed places, in order. The first one found is copied into C:\Windows\BRIVERIA\Videos, unless it
 * is already there, and then the .scr file from the local data folder is copied into System32. The
 * outcome is shown in statusText, and a shared DispatcherTimer then shuts the app down. Separate
 * helpers each open, write and close their own key to set screen-saver values under the current
 * user's Control Panel\Desktop, or read a product name from the local machine hive.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using System.IO.Ports;
namespace ScreenSaverInstaller
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Closes the application 3000 ms after it is started, so the status can be read first.
        /// </summary>
        private DispatcherTimer closeTimer;
        public MainWindow()
        {

                    // Must run first, because statusText belongs to the XAML and is only there
                    // after this call.
                    InitializeComponent();

                    // Every branch below sets the status text and starts the close timer.
                    closeTimer = new DispatcherTimer();
                    // The timer is made before any branch runs, since each branch and the catch
                    // call Start on it.
                    closeTimer.Tick += closeTimer_Tick;
                    closeTimer.Interval = TimeSpan.FromMilliseconds(3000);



                    //Start to install
                    //Step1: check the mp4 video exit in system
                    string v1="C:\\Windows\\BRIVERIA\\Videos\\BRIVERIA.mp4" ;
                    // The paths v1 to v4 are tried in this order, and only the first one that
                    // exists is used. v1 is already the target location, so that branch copies no
                    // video.
                    string v2="C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Product Demo Movie\\BRIVERIA.mp4";
                    string v3="C:\\Program Files\\BRIVERIA\\BRIVERIA Product Demo Movie\\BRIVERIA.mp4";
                    string v4="C:\\Windows\\BRIVERIAProductDemoMovie\\BRIVERIA.mp4";

                    // Any exception from creating the folder or copying a file lands in the catch.
                    // A failed video copy is therefore also reported as a failed .scr install.
                    try
                    {
                    if (File.Exists(v1))
                     {
                        // The relative path is resolved against the process's current directory,
                        // which is not always the folder of the executable.
                        if (File.Exists(@".\data\BRIVERIA.scr"))
                        {
                            // Overwrites any existing file; writing to System32 needs
                            // administrator rights, and a failure is shown as the status.
                            File.Copy(@".\data\BRIVERIA.scr", "C:\\Windows\\System32\\BRIVERIA.scr", true);
                            statusText.Text = "BRIVERIA.scr install sucess...";
                            closeTimer.Start();
                        }
                        else
                        {   statusText.Text = "BRIVERIA.scr not found...";
                            closeTimer.Start();}
                    }
                    else if(File.Exists(v2))
                        {
                        // Makes sure the destination folder exists before the copy.
                        // CreateDirectory would also create any missing parent folders.
                        if (!Directory.Exists(@"C:\Windows\BRIVERIA\Videos\"))
                        {
                            Directory.CreateDirectory(@"C:\Windows\BRIVERIA\Videos\");
                        }
                        // The true argument overwrites a video left at the target by an earlier
                        // run.
                        File.Copy(v2, "C:\\Windows\\BRIVERIA\\Videos\\BRIVERIA.mp4", true);


                        if (File.Exists(@".\data\BRIVERIA.scr"))
                        {
                            File.Copy(@".\data\BRIVERIA.scr", "C:\\Windows\\System32\\BRIVERIA.scr", true);
                            statusText.Text = "BRIVERIA.scr install sucess...";
                            closeTimer.Start();
                        }
                        else
                        {   statusText.Text = "BRIVERIA.scr not found...";
                            closeTimer.Start();}



                    }
                    else if(File.Exists(v3))
                    {
                        if (!Directory.Exists(@"C:\Windows\BRIVERIA\Videos\"))
                        {
                            Directory.CreateDirectory(@"C:\Windows\BRIVERIA\Videos\");
                        }
                        File.Copy(v3, "C:\\Windows\\BRIVERIA\\Videos\\BRIVERIA.mp4", true);


                        if (File.Exists(@".\data\BRIVERIA.scr"))
                        {
                            File.Copy(@".\data\BRIVERIA.scr", "C:\\Windows\\System32\\BRIVERIA.scr", true);
                            statusText.Text = "BRIVERIA.scr install sucess...";
                            closeTimer.Start();
                        }
                        else
                        {   statusText.Text = "BRIVERIA.scr not found...";
                            closeTimer.Start();}


                    }
                    else if(File.Exists(v4))
                    {
                        if (!Directory.Exists(@"C:\Windows\BRIVERIA\Videos\"))
                        {
                            Directory.CreateDirectory(@"C:\Windows\BRIVERIA\Videos\");
                        }
                        File.Copy(v4, "C:\\Windows\\BRIVERIA\\Videos\\BRIVERIA.mp4", true);


                        if (File.Exists(@".\data\BRIVERIA.scr"))
                        {
                            File.Copy(@".\data\BRIVERIA.scr", "C:\\Windows\\System32\\BRIVERIA.scr", true);
                            statusText.Text = "BRIVERIA.scr install sucess...";
                            closeTimer.Start();
                        }
                        else
                        {   statusText.Text = "BRIVERIA.scr not found...";
                            closeTimer.Start();}


                    }
                    else
                    {
                        // Reached only when none of the four video paths exist. In that case
                        // nothing is copied, not even the .scr.
                        statusText.Text = "BRIVERIA.mp4 not found...";
                        closeTimer.Start();

                    }
                    }
                    catch (Exception)
                    {
                        statusText.Text = "BRIVERIA.scr install failed...";
                        closeTimer.Start();
                    }

        }
          /// <summary>
          /// Quits when the close timer fires, once the status has been shown.
          /// </summary>
          private void closeTimer_Tick(object sender, EventArgs e)
        {
            // DispatcherTimer raises Tick on the UI thread, so Shutdown is called from the thread
            // that owns the app.
            App.Current.Shutdown();

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Ends the app at once, without waiting for the close timer.
            App.Current.Shutdown();

        }

        /// <summary>
        /// Stores value as the SCRNSAVE.EXE string, which names the screen-saver file Windows
        /// should run. The method returns true or throws; there is no false path.
        /// </summary>
        public bool set_nfc_registry(string value)
        {
            RegistryKey rk = Registry.CurrentUser;
            string subKey = @"Control Panel\Desktop";
            // The second argument opens the key for writing. If the key is missing, CreateSubKey
            // makes it and returns it writable.
            RegistryKey key = rk.OpenSubKey(subKey, true);

            if (key == null)
            {
                key = rk.CreateSubKey(subKey); //if the object is null then create a new sub key
            }

            // If anything throws before this point, Close is never reached.
            key.SetValue("SCRNSAVE.EXE", value, RegistryValueKind.String);
            key.Close();

            return true;
        }
        /// <summary>
        /// The int is written as a string value, so 1 is stored as "1". That is the text form this
        /// setting uses.
        /// </summary>
        public bool set_reg_ScreenSaveActive(int value)
        {
            RegistryKey rk = Registry.CurrentUser;
            string subKey = @"Control Panel\Desktop";
            RegistryKey key = rk.OpenSubKey(subKey, true);
            if (key == null)
            {
                key = rk.CreateSubKey(subKey); //if the object is null then create a new sub key
            }

            key.SetValue("ScreenSaveActive", value, RegistryValueKind.String);
            key.Close();

            return true;
        }
        /// <summary>
        /// With the String kind, SetValue stores the text of the int, so 600 becomes "600". Windows
        /// reads this value as seconds.
        /// </summary>
        public bool set_reg_ScreenSaveTimeOut(int value)
        {
            RegistryKey rk = Registry.CurrentUser;
            string subKey = @"Control Panel\Desktop";
            RegistryKey key = rk.OpenSubKey(subKey, true);
            if (key == null)
            {
                key = rk.CreateSubKey(subKey); //if the object is null then create a new sub key
            }

            key.SetValue("ScreenSaveTimeOut", value, RegistryValueKind.String);
            key.Close();

            return true;
        }
        /// <summary>
        /// Returns the literal text "null" when the key is missing. When the key exists but
        /// SystemProductName does not, GetValue returns the int default, and its ToString text is
        /// returned instead.
        /// </summary>
        public string get_reg_state()
        {
            int RegistryMagicNumber = 0xD348;

            string retStr="null";

            string SubKey = @"SYSTEM\HardwareConfig\Current";
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine;

            // Opened read-only, since this method only reads.
            RegistryKey rkey = key.OpenSubKey(SubKey);


            if (rkey == null)
            {
                return "null";

            }

            else
            {
                // Any error while reading or converting is swallowed, which leaves retStr at
                // "null".
                try
                {
                    retStr = rkey.GetValue("SystemProductName", RegistryMagicNumber).ToString();
                }
                catch
                {
                }
                rkey.Close();
            }


            return retStr;
        }

        /// <summary>
        /// The underlying type is long so that values above int.MaxValue, such as 0x80070057, fit
        /// without a cast.
        /// </summary>
        public enum HRESULT : long
        {
            S_FALSE = 0x00000001,
            S_OK = 0x00000000,
            E_INVALIDARG = 0x80070057,
            E_OUTOFMEMORY = 0x8007000E
        }




    }




}
