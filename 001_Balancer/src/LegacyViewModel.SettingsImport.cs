using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NLog;

namespace Balancer
{
    public partial class LegacyViewModel : LamdaExpressionINotifyPropertyChanged, IDisposable
    {
        static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Matches directories whose names start with the balancer process name followed by any
        /// suffix.
        /// </summary>
        private static string SettingsChildPathPattern => Provisional.BalancerProcessName + "*";

        private string GetNormalizedVersion()
        {

            return System.Windows.Forms.Application.ProductVersion;
        }

        /// <summary>
        /// Searches each matching vendor directory and every version directory under it. Returns
        /// the settings file with the latest UTC write time, or null when the root directory or
        /// every settings file is missing.
        /// </summary>
        private string GetLatestSettingsFilePath()
        {
            // Starting at MinValue means the first existing file always wins the strict
            // comparison. On equal times, the earlier file found is kept.
            var highestDate = DateTime.MinValue;
            var balancerVersionDirectory = GetNormalizedVersion();
            string newestFile = null;
            var rootProduct = SettingsParentPath;
            if (!Directory.Exists(rootProduct))
            {
                logger.Debug("No AppData directory for settings.", SettingsParentPath, balancerVersionDirectory);
                return null;
            }

            foreach (var vendorDirectory in Directory.EnumerateDirectories(rootProduct, SettingsChildPathPattern))
            {
                foreach (var versionDirectory in Directory.EnumerateDirectories(vendorDirectory))
                {
                    var fileCandidate = Path.Combine(versionDirectory, SettingsFilename);
                    if (File.Exists(fileCandidate))
                    {
                        var candidateDate = Directory.GetLastWriteTimeUtc(fileCandidate);
                        if (highestDate < candidateDate)
                        {
                            highestDate = candidateDate;
                            newestFile = fileCandidate;
                        }
                    }
                }
            }

            if (newestFile == null)
            {
                logger.Debug("No settings directory in {0} for application version {1}", SettingsParentPath, balancerVersionDirectory);
                return null;
            }

            return newestFile;
        }

        /// <summary>
        /// Copies a user-picked .config file over the newest settings file, then reloads. A failure
        /// that stops the import is logged as an error, which the message panes show.
        /// </summary>
        public void VMLoadLegacyConfiguration()
        {
            // This entire method is because SettingsProvider does not support prelaunch initialization 
            // from alternate paths.  It will not be in a state to load earlier version user.config 
            // files because subclassing SettingsProvider is what triggers using an alternate location. 
            try
            {
                // This can be null when no settings file exists yet. The current user settings
                // path is used instead.
                var targetFile = GetLatestSettingsFilePath();
                if (targetFile == null)
                    targetFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                logger.Debug("user requested to load settings from custom path");
                var dialog = new OpenFileDialog()
                { DefaultExt = ".config", Filter = "XML Configuration Files (.config)|*.config" };

                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                logger.Debug("displaying dialog");

                if (dialog.ShowDialog() == true)
                {
                    var requestedFile = dialog.FileName;
                    logger.Debug("loading configuration from {0} to {1}", requestedFile, targetFile);
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
                        File.Copy(requestedFile, targetFile, true); // overwrite any existing file, otherwise just put it there to load next time
                    }
                    catch (FileNotFoundException ex)
                    {
                        // Only a missing source file is absorbed here, so the reload below still
                        // runs.
                        logger.Debug("Could not copy non-existent file.", ex);
                    }


                    logger.Debug("copy complete");

                    LegacySettings.Reload();
                    logger.Debug("configuration reloaded");

                    App.Current.LoadLegacySettings();
                    logger.Info("Setup Settings Loaded.");
                }
            } catch (Exception ex)
            {
                logger.Error(ex, "Could not load settings.");
            }
            // Runs after cancel, failure or success alike, so settings are always reapplied.
            App.Current.LoadLegacySettings();

        }
    }

}
