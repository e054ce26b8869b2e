/*
 * Writes an application log entry when the application exits, through the Application_Exit
 * handler.
 */
using System.Windows;
using IxleRio.Module.Common;

namespace PrisaVel
{
    public partial class App : Application
    {
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            IxleRioUtility.WriteApplicationLog("PrisaVelを終了しました。");
        }
    }
}
