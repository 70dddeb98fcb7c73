/*
 * Allows only one running instance by means of a named system mutex. When the application starts
 * normally, it opens the InitEnvironment window. OnStartup asks IsOneTimeLaunch whether this
 * process now owns the mutex; only then does base startup run, otherwise the user is told and the
 * application shuts down.
 */
using System;
using System.Windows;
using System.Threading;
using System.IO;
using System.Reflection;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a field so the named mutex stays open for the life of the process; it is
        /// disposed when the application exits.
        /// </summary>
        Mutex mutex;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            
            MainMethod();
        }

        void TestMethod()
        {
            TestWindow t = new TestWindow();
            t.Show();
        }

        static void MainMethod()
        {
            InitEnvironment t = new InitEnvironment();
            t.Show();
        }

        static void AppHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;
            new Utils.SoldarixException(ex,true);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // A name is always passed here, so the machine/user/executable fallback in
            // IsOneTimeLaunch is not used.
            if (IsOneTimeLaunch(this, "BriveLio"))
            {
                base.OnStartup(e);

                return;
            }

            MessageBox.Show("The Soldarix/Syrovex application is already running, only one instance is allowed to run at one time.\n\nCheck the bottom task bar to see if the application is already running.",
                "Soldarix/Syrovex App", MessageBoxButton.OK, MessageBoxImage.Information);

            Shutdown();
        }

        public bool IsOneTimeLaunch(Application application, string uniqueName = null)
        {

            string exeName = Path.GetFileName(Assembly.GetEntryAssembly().GetName().Name);

            uniqueName = uniqueName ?? string.Format("{0}_{1}_{2}", Environment.MachineName, Environment.UserName, exeName);

            application.Exit += (sender, e) => { mutex.Dispose(); };

            bool isOwned;

            // isOwned is true only when this call created the named mutex; if another process
            // already holds the name, it is false.
            mutex = new Mutex(true, uniqueName, out isOwned);

            return isOwned;
        }
    }
}
