/*
 * Keeps the measurement history as an observable list of Entry objects, numbered 1 to Count in
 * list order, behind a single static Instance. The constructor reads App.Current's model and view
 * model and subscribes to their reload events. A measurement is made in two steps:
 * CreateMeasurement starts an entry, then CompleteMeasurement fills it from the balance results
 * and appends it. Each change to the list, and each view-model load, resets the CSV file target
 * and writes every entry again in order. That keeps the log matched to the list.
 */
using System.Windows;
using Balancer.Model;
using Balancer.ViewModel;
using static Balancer.ViewModel.History;
using Balancer.Utilities;
using NLog;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Balancer
{
        public class Reports
        {
            private static Logger logger = NLog.LogManager.GetCurrentClassLogger();
            private static Logger mLogger = LogManager.GetLogger("MeasLogger");
            /// <summary>
            /// Assigned by the constructor, which runs during static initialization for Instance,
            /// before any instance method logs.
            /// </summary>
            public static Logger csvMeasLogger;
            /// <summary>
            /// The static constructor builds this instance, so App.Current and its Model and
            /// ViewModel must exist when Reports is first used.
            /// </summary>
            public static readonly Reports Instance = new Reports();
            private static readonly object _accumulateReportMeasurementsLock = new object();

            private const int ReportDataInterfaceVersion = 1;

            #region VM and M connections

            private ObservableCollection<Entry> measurements;
            private LegacyModel legacyModel;
            private Units units;

            public ObservableCollection<Entry> Measurements
            {
                get { return measurements; }
                private set { measurements = value; }
            }

            /// <summary>
            /// Produces one log event per entry, lazily and in list order, each time the property
            /// is enumerated.
            /// </summary>
            private IEnumerable<LogEventInfo> measurementLogEntries
            {
                get
                {
                    foreach (Entry entry in Measurements)
                    {
                        yield return entry.GetLogEventInfo();
                    }
                }
            }

            public BalanceCalc BalanceCalc
            {
                // These read legacyModel on every access, so they follow the model most recently
                // given to LoadModel.
                get { return legacyModel.MEAS.BalCalc; }
            }

            public MeasurementData MeasurementData
            {
                get { return legacyModel.MEAS.MData; }
            }

            public Legacy.Measurement Measurement
            {
                get { return legacyModel.MEAS; }
            }

            #endregion

            public const int InterfaceVersion = 1;

            public Entry MeasLogInfo;

            public Reports() 
            {
                Measurements = new ObservableCollection<Entry>();

                csvMeasLogger = NLog.LogManager.GetLogger("CSVMeasLogger");
                LoadModel(App.Current.Model);
                App.Current.LoadModelEvent += LoadModel;

                // At construction the list is empty, so this load only resets the CSV target and
                // writes no rows.
                LoadViewModel(App.Current.ViewModel);
                App.Current.LoadViewModelEvent += LoadViewModel;
            }

            void LoadModel(object sender, LoadModelEventArgs e)
            {
                LoadModel(e.model);
            }

            void LoadModel(Model.ModelRoot modelRoot)
            {
                legacyModel = modelRoot.legacyModel;
            }

            void LoadViewModel(object sender, LoadViewModelEventArgs e)
            {
                LoadViewModel(e.viewModel);
            }

            void LoadViewModel(ViewModelRoot viewModelRoot)
            {
                units = viewModelRoot.units;
                LogMeasurements();
            }

            public void LogMeasurements()
            {
                // Each call resets the named target and then logs every entry again. The CSV
                // therefore tracks the whole current list rather than only new rows.
                NLogUtil.ResetFileTarget("AsyncMeasCSVfile");

                foreach (LogEventInfo logEventInfo in measurementLogEntries)
                {
                    csvMeasLogger.Log(logEventInfo);
                }
            }

            public void SetInitialHistoryMeasurement(int initial)
            {
                // Removes the first `initial` entries from the back toward the front, so the
                // indices not yet removed do not shift. With 5 entries and initial = 2, entries 3,
                // 4 and 5 remain. If initial is larger than Count, RemoveAt throws.
                for (int i = initial - 1; i >= 0; i--)
                {
                    this.Measurements.RemoveAt(i);
                }

                // Renumbers the survivors from 1. In the example above, 3, 4 and 5 become 1, 2 and
                // 3.
                for (int i = 0; i < this.Measurements.Count; i++)
                {
                    this.Measurements[i].measNumber = (i + 1);
                }

                LogMeasurements();
            }

            public void CreateMeasurement()
            {
                // Must be called before CompleteMeasurement, which fills in and appends this
                // object. The number matches the position the entry will have once it is added.
                MeasLogInfo = new Balancer.ViewModel.History.Entry(Measurements.Count + 1);
            }

            public void CompleteMeasurement()
            {
                int measNumber = Measurements.Count + 1;
                // Masses are converted to the selected view unit, while angles stay in degrees as
                // given. The unit symbol is taken from the same unit, so the numbers and the label
                // agree.
                double leftPlaneMass = ViewUnits.ToView(BalanceCalc.LeftPlaneMassVector.Magnitude, units.MassViewUnit);
                double leftPlaneAngle = BalanceCalc.LeftPlaneMassVector.AngleDegrees;
                double rightPlaneMass = ViewUnits.ToView(BalanceCalc.RightPlaneMassVector.Magnitude, units.MassViewUnit);
                double rightPlaneAngle = BalanceCalc.RightPlaneMassVector.AngleDegrees;
                double staticMass = ViewUnits.ToView(BalanceCalc.StaticUnbalanceMassVector.Magnitude, units.MassViewUnit);
                double staticAngle = BalanceCalc.StaticUnbalanceMassVector.AngleDegrees;
                string unitText = ViewUnits.GetSymbol(units.MassViewUnit);
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties
                // going to the even number: 1500.5 becomes 1500 and 1501.5 becomes 1502.
                int measRpm = System.Convert.ToInt32(MeasurementData.AverageRPM);
                string tag = Measurement.MeasurementTag;

                MeasLogInfo.Complete(
                    leftPlaneMass, leftPlaneAngle,
                    rightPlaneMass, rightPlaneAngle,
                    staticMass, staticAngle,
                    unitText, measRpm, tag);

                // The same object stays in the list. The next CreateMeasurement assigns a new
                // Entry to MeasLogInfo rather than reusing this one.
                Measurements.Add(MeasLogInfo);

                LogMeasurements();
            }

            public void DeleteMeasurement(int index)
            {
                Measurements.RemoveAt(index);
                // Only the entries after the removed one need new numbers. Deleting index 1 of
                // four entries renumbers the entries now at indices 1 and 2 to 2 and 3.
                for (int i = index; i < Measurements.Count; i++)
                    Measurements[i].measNumber = (i + 1);

                LogMeasurements();
            }
        }
}
