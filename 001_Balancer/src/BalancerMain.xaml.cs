/*
 * Code-behind for the main balancer window. The constructor builds the legacy model and its view
 * model, binds the view model as the DataContext and hides unused docking windows, and shuts the
 * application down if any step throws. It tracks the rotor and encoder of the application-level
 * view model and swaps them when that view model is reloaded. In simulator mode, holding Ctrl with
 * Left or Right steps the encoder count through a timer. It also keeps at most one input panel
 * open and routes menu and button clicks to the view model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Docking;
using Balancer.ViewModel;
using InputPanels;
using NLog;

namespace Balancer
{
    /// <summary>
    /// Interaction logic for BalancerMain.xaml
    /// </summary>
    /// 
    public partial class BalancerMain : IOpenInputPanel
    {
        /// <summary>
        /// Owns the view model; after construction it and viewModel refer to the same object.
        /// </summary>
        private LegacyModel MODEL;
        private LegacyViewModel viewModel;
        /// <summary>
        /// The input panel now on screen, or null; ShowInputPanel and HideInputPanel keep it to one
        /// at a time.
        /// </summary>
        private IInputPanel inputPanel;
        /// <summary>
        /// Created only when the DAQ layer is the simulator, and the key handlers that use it are
        /// registered only then.
        /// </summary>
        private DispatcherTimer rotateTimer;
        /// <summary>
        /// Encoder counts added per timer tick: -1, 0 or +1, set by OnKeyDown and cleared by
        /// OnKeyUp.
        /// </summary>
        private int encoderCountDelta;

        /// <summary>
        /// Taken from the application's view model by LoadViewModel, not from the legacy view model
        /// bound to this window.
        /// </summary>
        private Balancer.ViewModel.Rotor rotor;
        private Balancer.ViewModel.Encoder encoder;

        public BalancerMain()
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Debug(System.Windows.Forms.Application.LocalUserAppDataPath);

            try
            {
                PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Error;

                MODEL = new LegacyModel();

                // The view model is built around the model and stored back on it, so model and
                // view model can reach each other.
                MODEL.VM = new LegacyViewModel(MODEL);
                viewModel = MODEL.VM;

                MODEL.RegisterEvents();

                // InitializeComponent must come before Init, because Init is handed gauge scale
                // controls from BalancerWindow that exist only once the XAML is loaded.
                InitializeComponent();
                viewModel.Init(BalancerWindow.LPlaneCorrectionMomentGauge.LPCorrectionScale, BalancerWindow.RPlaneCorrectionMomentGauge.RPCorrectionScale, BalancerWindow.SBCorrectionMomentGauge.SBCorrectionScale);
                viewModel.NotifyUnitsProperties();

                this.DataContext = viewModel;
                // The view model's own closing handler is added to this window's Closing event.
                Closing += MODEL.VM.VMWindowClosing;

                BobWeightPanel.Init();

                // turn off all undesired windows so they don't show up in windows selection menu
                MODEL.CloseUnusedWindows(BalancerWindow.Balancer_Setup_ProBal, BalancerWindow.Balancer_Setup_Full, BalancerWindow.DevDAQ, BalancerWindow.DevBits, BalancerWindow.Measure_ProBal,
                    BalancerWindow.Part_Setup_ProBal, BalancerWindow.Part_Setup_Full, BalancerWindow.Couple_Probal, BalancerWindow.StaticCorrection_Full,
                    BalancerWindow.LRCorrection_Full, BalancerWindow.DrillContainer); // @version .15

                // View Model has not been sent as the BalancerMain's DataContext, So it does not get reset when PROBAL/FULL change
                // So the application has to handle it manually.
                LoadViewModel(App.Current.ViewModel);
                // Each later LoadViewModelEvent repoints rotor and encoder at the new view model's
                // objects.
                App.Current.LoadViewModelEvent += LoadViewModel;

             
                if (DaqStatus.DaqLayer == DAQLayer.DAQSim)
                {
                    // The DispatcherTimer constructor starts the timer, so it is stopped at once;
                    // ticks every 100 ms give about ten counts per second while a key is held.
                    rotateTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(100), DispatcherPriority.Normal, RotateTick, Dispatcher.CurrentDispatcher);
                    rotateTimer.Stop();
                    AddHandler(Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDown));
                    AddHandler(Keyboard.KeyUpEvent, new KeyEventHandler(OnKeyUp));
                }

                logger.Trace("windows all set up");
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged as fatal and the application is asked to shut
                // down; the constructor then returns with the later fields left unset.
                logger.Fatal(ex, "Balancer has encountered an unexpected Exception and has to close...");
                logger.Fatal("Unexpected Exception caught in ProbalMain, (analyze log file for info)");

                Application.Current.Shutdown();

                return;
            }
		}

#region //--- Events ---//

        ViewModel.DaqStatus DaqStatus
        {
            get
            {
                return App.Current.DaqStatus;
            }
        }

        /// <summary>
        /// Adapts LoadViewModelEvent to the overload below.
        /// </summary>
        void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        void LoadViewModel(ViewModel.ViewModelRoot viewModel)
        {
            this.rotor = viewModel.rotor;
            this.encoder = viewModel.encoder;
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Rotation is allowed only while the DAQ is not polling, the rotor is at zero rpm and
            // Ctrl is held; other keys leave encoderCountDelta unchanged.
            if (!DaqStatus.IsPolling && rotor.Rpm == 0 && (Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                switch (e.Key)
                {
                    case Key.Left: encoderCountDelta = -1; break;
                    case Key.Right: encoderCountDelta = 1; break;
                }

                // Marking the event handled keeps Ctrl+Left and Ctrl+Right from reaching other
                // controls while the encoder turns.
                if (encoderCountDelta != 0)
                {
                    rotateTimer.Start();
                    e.Handled = true;
                }
            }
        }

        void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing either Ctrl key, or an arrow while Ctrl is still down, zeroes the step and
            // stops the timer.
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl
                || ((e.Key == Key.Left || e.Key == Key.Right) && (Keyboard.Modifiers & ModifierKeys.Control) != 0)) // also if ctrl is released at same time as left or right arrows
            {
                encoderCountDelta = 0;
                rotateTimer.Stop();
                e.Handled = true;
            }
        }

        void RotateTick(object sender, EventArgs e)
        {
            // Adding 360 keeps the sum non-negative before the modulo, since C# % keeps the sign
            // of the dividend: count 0 with delta -1 gives 359 % 360 = 359, and count 359 with
            // delta +1 gives 720 % 360 = 0.
            encoder.Count = (360 + encoder.Count + encoderCountDelta) % 360;
        }

        #endregion

#region //--- Input Panel ---//

        /// <summary>
        /// A null panel detaches the current one and clears it. A new panel detaches the previous
        /// one first. Passing the current panel again only calls Show.
        /// </summary>
        public void ShowInputPanel(IInputPanel panel)
        {
            if (panel == null)
            {
                if (inputPanel != null)
                {
                    inputPanel.Detach();
                }
                inputPanel = null;
            }
            else
            {
                if (inputPanel != null && panel != inputPanel)
                {
                    inputPanel.Detach();
                }

                inputPanel = panel;
                inputPanel.Show();
            }
        }

        public void HideInputPanel(IInputPanel panel)
        {
            // Only the current panel can hide itself; a request from any other panel is ignored
            // and leaves the current one open.
            if (inputPanel == panel)
            {
                inputPanel.Hide();
                inputPanel = null;
            }
        }

        private void Window_Loaded(object sender, EventArgs e)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug("BalancerMain ContentRendered, calling InitBalancer.");
            // InitBalancer runs from this window event, after the constructor has wired the model
            // and view model.
            MODEL.InitBalancer();
            logger.Debug("InitBalancer completed.");

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // this SHOULD be called before the final window starts to close
            Logger log = LogManager.GetCurrentClassLogger();
            // viewModel is null if the constructor failed before assigning it.
            if (viewModel != null)
            {
                // User settings are saved before the DAQ layer is shut down.
                viewModel.UpdateUserSettings(); // FIRST
            }

            MODEL.ShutdownDAQLayer();

            log.Debug("BalancerMain exiting.");
        }

        #endregion

#region //--- Buttons ---//

        // Each button of the main window hands its click to the view model.

        private void SaveSettingsToDefaultPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMSaveSettingsToDefaultPath();
        }

        private void SaveSettingsToCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMSaveSettingsToCustomPath();
        }

        private void LoadSettingsFromCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMLoadSettingsFromCustomPath();
        }

        private void LoadLegacyConfiguration_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMLoadLegacyConfiguration();
        }

        private void SaveJobToCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMSaveJobToCustomPath();
        }

        private void LoadJobFromCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMLoadJobFromCustomPath();
        }

        private void SavePartToCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMSavePartToCustomPath();
        }

        private void LoadPartFromCustomPath_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMLoadPartFromCustomPath();
        }

        private void SetInitialHistoryMeasurement_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers here, this one goes to MeasHistory rather than the view
            // model.
            MeasHistory.SetInitialHistoryMeasurement();
        }

        private void OpenMessagesPopup_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenMessagesPopup();
        }

        private void OpenUserManual_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenUserManual();
        }

        private void OpenReleaseNotes_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenReleaseNotes();
        }

        private void OpenMeasurementsDir_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenMeasurementsDir();
        }

        private void OpenLogsDir_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenLogsDir();
        }

        private void OpenReportsDir_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMOpenReportsDir();
        }

        private void DAQSetDAQConfig_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQTESTCommandSetDAQConfig();
        }

        private void DAQGetDAQConfig_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetDAQConfig();
        }

        private void DAQMeasurePositionResolution_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandMeasurePositionResolution();
        }

        private void DAQStartMeasurement_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandStartMeasurement();
        }

        private void DAQGetMeasurementStatus_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetMeasurementStatus();
        }

        private void DAQAbortMeasurement_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandAbortMeasurement();
        }

        private void DAQGetMeasurementCommonData_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetMeasurementCommonData();
        }

        private void DAQGetMeasurementData_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetMeasurementData();
        }

        private void DAQGetSensorSample_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetSensorSample();
        }

        private void DAQGetEncoderCount_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetEncoderCount();
        }

        private void DAQSetEncoderZero_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandSetEncoderZero();
        }

        private void DAQGetVFDOutputs_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetVFDOutputs();
        }

        private void DAQSetVFDOutputs_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMTESTDAQCommandSetVFDOutputs();
        }

        private void DAQGetInputs_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetInputs();
        }

        private void DAQGetOutputs_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetOutputs();
        }

        private void DAQSetOutputs_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandSetOutputs();
        }

        private void DAQPingController_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandPingController();
        }

        private void DAQResetController_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandResetController();
        }

        private void DAQGetControllerVersions_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandGetControllerVersions();
        }

        private void DAQLoadFW_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMDAQCommandLoadFW();
        }

        private void MakeXML_Click(object sender, RoutedEventArgs e)
        {
            viewModel.VMMakeXML();
        }

        #endregion

        /// <summary>
        /// Explicit interface events forward subscriptions to the window's own GotFocus and Closing
        /// events.
        /// </summary>
        event RoutedEventHandler IOpenInputPanel.GotFocus
        {
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }

        event CancelEventHandler IOpenInputPanel.Closing
        {
            add { Closing += value; }
            remove { Closing -= value; }
        }
    }	//  end of BalancerMain class

} //  end of namespace

//--- EOF ---//
