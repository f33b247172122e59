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
        }
    }
}
