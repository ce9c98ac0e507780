/*
 * Starts the application and, when its Startup event fires, shows a new MainPage as the root
 * visual.
 */
using System.Windows;

namespace Baloons
{
    public partial class App : Application
    {
        public App()
        {
            Startup += new StartupEventHandler(Application_Startup);
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new MainPage();
        }
    }
}
