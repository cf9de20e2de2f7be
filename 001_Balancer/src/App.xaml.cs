using System;
using System.IO;
using System.Windows;
using CommandLine;

namespace Balancer
{
    /// <summary>
    /// Starts the Balancer: parses the command line, loads the settings into Model and ViewModel,
    /// creates DaqStatus and shows BalancerMain, which builds LegacyModel and LegacyViewModel.
    /// </summary>
    public partial class App : Application
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The running Balancer application.
        /// </summary>
        public static new App Current
        {
            get { return (App)Application.Current; }
        }

        /// <summary>
        /// The parsed command line; LegacyModel takes it as its Options.
        /// </summary>
        public CommandLineOptions Options { get; private set; }

        /// <summary>
        /// The model built from the loaded settings; replaced on each (re)load.
        /// </summary>
        public Balancer.Model.ModelRoot Model { get; private set; }

        /// <summary>
        /// The view model built from the loaded settings; replaced on each (re)load.
        /// </summary>
        public Balancer.ViewModel.ViewModelRoot ViewModel { get; private set; }

        /// <summary>
        /// State of the DAQ layer, created once at start-up with the layer named on the command line.
        /// </summary>
        public Balancer.ViewModel.DaqStatus DaqStatus { get; private set; }

        /// <summary>
        /// Raised first when settings are (re)loaded, with the new ViewModel.
        /// </summary>
        public event Balancer.ViewModel.LoadViewModelEventHandler LoadViewModelEvent = delegate { };

        /// <summary>
        /// Raised second when settings are (re)loaded, with the new Model.
        /// </summary>
        public event Balancer.Model.LoadModelEventHandler LoadModelEvent = delegate { };

        /// <summary>
        /// Raised last when settings are (re)loaded, so bound controls read their sources again.
        /// </summary>
        public event Balancer.ViewModel.UpdateBindingTargetsEventHandler UpdateBindingTargetsEvent = delegate { };

        /// <summary>
        /// The default settings file, &lt;app location&gt;\Data\BalancerData.xml.
        /// </summary>
        private static string DataFile
        {
            get { return Path.Combine(Provisional.BalancerAppLocation, "Data", "BalancerData.xml"); }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // NLog.config writes the logs and the measurement report under the Balancer's folder,
            // where the About page opens them.
            NLog.LogManager.Configuration.Variables["AppLocation"] = Provisional.BalancerAppLocation;

            ParserResult<CommandLineOptions> parsed = Parser.Default.ParseArguments<CommandLineOptions>(e.Args);
            if (parsed.Tag != ParserResultType.Parsed)
            {
                // A bad command line is logged with the usage, and the Balancer starts with the option defaults.
                logger.Warn("Balancer command line argument error: {0}", Environment.CommandLine);
                logger.Warn(new CommandLineOptions().GetUsage());
                parsed = Parser.Default.ParseArguments<CommandLineOptions>(new string[0]);
            }
            Options = ((Parsed<CommandLineOptions>)parsed).Value;

            // BalancerMain reads DaqStatus.DaqLayer in its constructor; each settings load sets the board revision.
            DaqStatus = new Balancer.ViewModel.DaqStatus { DaqLayer = Options.DAQLayer };

            // Only at start-up does a missing or broken settings file give the default settings.
            try
            {
                LoadSettings(DataFile);
            }
            catch (IOException ex)
            {
                logger.Info(ex, "Failed to load settings file: {0}. Using default settings.", DataFile);
                LoadSettings(new SettingsModel.SettingsModelRoot());
            }
            catch (InvalidOperationException ex)
            {
                logger.Error(ex, "Invalid settings file: {0}. Using default settings.", DataFile);
                LoadSettings(new SettingsModel.SettingsModelRoot());
            }

            MainWindow = new BalancerMain();
            MainWindow.Show();
        }

        /// <summary>
        /// Saves the settings to the default settings file.
        /// </summary>
        public void SaveSettings()
        {
            SaveSettings(DataFile);
        }

        /// <summary>
        /// Saves the current Model, ViewModel and DAQ status as a settings document to path.
        /// </summary>
        public void SaveSettings(string path)
        {
            var settings = new SettingsModel.SettingsModelRoot(Model, ViewModel);
            settings.daqStatus = new SettingsModel.DaqStatus(DaqStatus);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                global::Utilities.Serializer.SerializeToXml(settings, stream);
            }
            logger.Debug("Settings saved to {0}", path);
        }

        /// <summary>
        /// Loads the settings document at path; a missing or broken file throws (IOException,
        /// InvalidOperationException) and the current settings stay.
        /// </summary>
        public void LoadSettings(string path)
        {
            SettingsModel.SettingsModelRoot settings;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                settings = global::Utilities.Serializer.DeserializeFromXml<SettingsModel.SettingsModelRoot>(stream);
            }
            LoadSettings(settings);
        }

        /// <summary>
        /// Replaces the current settings with the legacy application settings (Properties.Settings).
        /// </summary>
        public void LoadLegacySettings()
        {
            var settings = new SettingsModel.SettingsModelRoot(Model, ViewModel);
            settings.daqStatus = new SettingsModel.DaqStatus(DaqStatus);
            settings.LoadLegacySettings();
            LoadSettings(settings);
        }

        /// <summary>
        /// Hands the current Model on as a settings load does, after a job or part file replaced
        /// parts of it; the units, keyboard options and DAQ board revision stay.
        /// </summary>
        public void ReloadSettings()
        {
            var settings = new SettingsModel.SettingsModelRoot(Model, ViewModel);
            settings.daqStatus = new SettingsModel.DaqStatus(DaqStatus);
            LoadSettings(settings);
        }

        /// <summary>
        /// Builds Model and ViewModel from settings, keeping the running LegacyModel, applies the
        /// DAQ board revision, and raises LoadViewModelEvent, LoadModelEvent and
        /// UpdateBindingTargetsEvent in that order.
        /// </summary>
        private void LoadSettings(SettingsModel.SettingsModelRoot settings)
        {
            Balancer.Model.ModelRoot model = settings.GetModel();
            model.legacyModel = Model?.legacyModel;
            Model = model;
            ViewModel = settings.GetViewModel();
            DaqStatus.RevisionLevel = Model.daqStatus.revisionLevel;

            LoadViewModelEvent(this, new Balancer.ViewModel.LoadViewModelEventArgs(ViewModel));
            LoadModelEvent(this, new Balancer.Model.LoadModelEventArgs(Model));
            UpdateBindingTargetsEvent(this, new Balancer.ViewModel.UpdateBindingTargetsEventArgs());
        }
    }
}
