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

            ParserResult<CommandLineOptions> parsed = Parser.Default.ParseArguments<CommandLineOptions>(e.Args);
            if (parsed.Tag != ParserResultType.Parsed)
            {
                // A bad command line is logged with the usage, and the Balancer starts with the option defaults.
                logger.Warn("Balancer command line argument error: {0}", Environment.CommandLine);
                logger.Warn(new CommandLineOptions().GetUsage());
                parsed = Parser.Default.ParseArguments<CommandLineOptions>(new string[0]);
            }
            Options = ((Parsed<CommandLineOptions>)parsed).Value;

            LoadSettings(DataFile);

            // BalancerMain reads DaqStatus.DaqLayer in its constructor; the board revision is the saved one.
            DaqStatus = new Balancer.ViewModel.DaqStatus { DaqLayer = Options.DAQLayer, RevisionLevel = Model.daqStatus.revisionLevel };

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
        /// Loads the settings document at path; a missing or broken file gives the default settings.
        /// </summary>
        public void LoadSettings(string path)
        {
            SettingsModel.SettingsModelRoot settings;
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    settings = global::Utilities.Serializer.DeserializeFromXml<SettingsModel.SettingsModelRoot>(stream);
                }
            }
            catch (IOException ex)
            {
                logger.Info(ex, "Failed to load settings file: {0}. Using default settings.", path);
                settings = new SettingsModel.SettingsModelRoot();
            }
            catch (InvalidOperationException ex)
            {
                logger.Error(ex, "Invalid settings file: {0}. Using default settings.", path);
                settings = new SettingsModel.SettingsModelRoot();
            }
            LoadSettings(settings);
        }

        /// <summary>
        /// Replaces the current settings with the legacy application settings (Properties.Settings).
        /// </summary>
        public void LoadLegacySettings()
        {
            var settings = new SettingsModel.SettingsModelRoot(Model, ViewModel);
            settings.LoadLegacySettings();
            LoadSettings(settings);
        }

        /// <summary>
        /// Builds Model and ViewModel from settings, keeping the running LegacyModel, and raises
        /// LoadViewModelEvent, LoadModelEvent and UpdateBindingTargetsEvent in that order.
        /// </summary>
        private void LoadSettings(SettingsModel.SettingsModelRoot settings)
        {
            Balancer.Model.ModelRoot model = settings.GetModel();
            model.legacyModel = Model?.legacyModel;
            Model = model;
            ViewModel = settings.GetViewModel();

            LoadViewModelEvent(this, new Balancer.ViewModel.LoadViewModelEventArgs(ViewModel));
            LoadModelEvent(this, new Balancer.Model.LoadModelEventArgs(Model));
            UpdateBindingTargetsEvent(this, new Balancer.ViewModel.UpdateBindingTargetsEventArgs());
        }
    }
}
