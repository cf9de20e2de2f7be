/*
 * Static helpers that return application-wide values: the mass display unit, the product version,
 * an install folder on the system drive's root and the app domain name. They also launch external
 * programs through the shell. The first StartProcess overload splits a full path into a directory
 * and a file name and passes them to the second overload. A Win32Exception during launch is logged
 * and then swallowed, so the caller gets no sign of failure.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.IO;
using Balancer.ViewModel;
using ZALTEMEX.Quantities;

namespace Balancer
{
    public static class Provisional
    {
        public static LegacyViewModel viewModel;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public static MassUnit MassViewUnit
        {
            // Reads App.Current each time, so the value follows whichever view model is currently
            // loaded.
            get { return App.Current.ViewModel.units.MassViewUnit; }
        }

        public static string BalancerAppVersion
        {
            get { return System.Windows.Forms.Application.ProductVersion; }
        }

        public static string BalancerAppLocation
        {
            get
            {
                 // Uses the root of the system drive, so "C:\Windows\System32" gives "C:\FENSATO
                 // Balancer". Where there is no system directory (not Windows) the path is relative.
                 return System.IO.Path.Combine(System.IO.Path.GetPathRoot(Environment.SystemDirectory) ?? "", "FENSATO Balancer");
            }
        }

        public static string BalancerProcessName
        {
            get 
            {
                // The name the settings provider starts the program's user settings folder with
                // (Balancer_Url_...): the application domain's name.
                return AppDomain.CurrentDomain.FriendlyName;
            }
        }

        /// <summary>
        /// Starts a program in a visible (default) or a hidden window.
        /// </summary>
        public static void StartProcess(string StartObjectName, string StartArgs, bool Visible = true)
        {
            // For "D:\Tools\run.exe" the directory is "D:\Tools" and the file name is "run.exe". A
            // bare file name gives an empty directory string.
            StartProcess(Path.GetDirectoryName(StartObjectName), Path.GetFileName(StartObjectName), StartArgs, Visible);
        }

        public static void StartProcess(string WorkingDirectory, string StartObjectName, string StartArgs, bool Visible = true)
        {
            Process p;
            ProcessStartInfo startinfo = new ProcessStartInfo();

            logger.Debug("Provisional.StartProcess starting" + StartObjectName);

            // WindowStyle only takes effect when a new window is shown. That is why CreateNoWindow
            // stays false and the shell starts the process.
            startinfo.WindowStyle = Visible ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;
            // Shell execute lets FileName be a document or a program for the shell to open, looked
            // up relative to WorkingDirectory.
            startinfo.UseShellExecute = true;
            startinfo.CreateNoWindow = false;
            startinfo.WorkingDirectory = WorkingDirectory;
            startinfo.FileName = StartObjectName;
            startinfo.Arguments = StartArgs;

            logger.Debug("StartInfo.FileName = {0}", startinfo.FileName);
            logger.Debug("StartInfo.Arguments = {0}", startinfo.Arguments);

            // Only Win32Exception is caught. Other exceptions from Process.Start reach the caller.
            try
            {
                p = Process.Start(startinfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                string s = "Exception starting " + startinfo.FileName;

                logger.Error(s, ex);

                logger.Warn(ex.Message);

                return;
            }

            logger.Debug(StartObjectName + "running" + "...");
        }
    }
}
