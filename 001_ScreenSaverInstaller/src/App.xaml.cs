using System.Windows;

namespace ScreenSaverInstaller
{
    public partial class App : Application
    {
    }
}
