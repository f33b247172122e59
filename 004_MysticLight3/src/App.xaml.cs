using System.Windows;

namespace MysticLight3
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            NORMEDEX.App.Start();
            // The hidden window follows the profile hot-key of a GM60/GM70 mouse.
            if (GM70.activatingGM70() || GM70.activatingGM70Wireless() || GM70.activatingGM60())
                new NORMEDEX.WindowToGetHandle();
        }
    }
}
