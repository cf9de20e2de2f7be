/*
 * Exposes the bob weight inputs and results of the current model to the view, and logs the
 * calculation. The constructor takes the model from App.Current.Model and subscribes to
 * App.Current.LoadModelEvent, so each later reload swaps the private model reference. All mass and
 * percent properties read and write straight through that reference, and each setter raises
 * PropertyChanged under its own name. The percentages and cylinder count live on the model's
 * engine object, so assigning Engine changes what they return. The engine catalogue is read once,
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// View of the bob weight calculation. The values live in App.Current.Model.bobWeights, so they
    /// are saved with the settings; a reload points this view at the new model.
    /// </summary>
    public class BobWeights : INotifyPropertyChanged2
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The only store of the values, replaced as a whole on each model load; no property caches
        /// anything from an earlier model.
        /// </summary>
        private Balancer.Model.BobWeights model;

        /// <summary>
        /// The engines of the catalogue file Data\Engines.csv under the application folder; empty
        /// when the file cannot be read.
        /// </summary>
        public readonly IEnumerable<Engine> engines;

        public BobWeights()
        {
            // Must run before any property is read, since every accessor dereferences model.
            LoadModel(App.Current.Model);
            // The handler is not removed anywhere here, so each later load repoints this instance
            // at the new model.
            App.Current.LoadModelEvent += LoadModel;

            // Read after the model is attached; a missing or unreadable file leaves engines empty
            // instead of failing the constructor.
            engines = LoadEngines(Path.Combine(Provisional.BalancerAppLocation, "Data", "Engines.csv"));
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e)
        {
            LoadModel(e.model);
        }

        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            model = modelRoot.bobWeights;
        }

        private static IEnumerable<Engine> LoadEngines(string path)
        {
            try
            {
                // The parsed catalogue holds categories, and each category holds its own engines,
                // both reached through Values.
                var directory = new Balancer.JobSettingsModel.EngineInfo(path).Parse();
                // Flattens all categories into one list of wrappers; ToList fixes the result, so
                // each enumeration yields the same wrapper objects rather than building new ones.
                return directory.engines.Values
                    .SelectMany(category => category.engines.Values)
                    .Select(engine => new Engine(engine))
                    .ToList();
            }
            catch (Exception e)
            {
                // Any exception from reading or parsing lands here; it is logged with the path,
                // and the view carries on with no catalogue entries.
                logger.Warn(e, "Engine catalogue {0} not loaded.", path);
                return new List<Engine>();
            }
        }

        public double RodTotalMass { get { return model.rodTotalMass; } set { model.rodTotalMass = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// RodSmallEndMass and TotalMass come from model properties and have no setters; the
        /// setters here announce only their own names.
        /// </summary>
        public double RodSmallEndMass { get { return model.RodSmallEndMass; } }
        public double RodBigEndMass { get { return model.rodBigEndMass; } set { model.rodBigEndMass = value; NotifyPropertyChanged(); } }
        public double RodBearingMass { get { return model.rodBearingMass; } set { model.rodBearingMass = value; NotifyPropertyChanged(); } }
        public double PistonMass { get { return model.pistonMass; } set { model.pistonMass = value; NotifyPropertyChanged(); } }
        public double PistonPinMass { get { return model.pistonPinMass; } set { model.pistonPinMass = value; NotifyPropertyChanged(); } }
        public double PinLockMass { get { return model.pinLockMass; } set { model.pinLockMass = value; NotifyPropertyChanged(); } }
        public double PistonRingMass { get { return model.pistonRingMass; } set { model.pistonRingMass = value; NotifyPropertyChanged(); } }
        public double SupportRailMass { get { return model.supportRailMass; } set { model.supportRailMass = value; NotifyPropertyChanged(); } }
        public double OilMass { get { return model.oilMass; } set { model.oilMass = value; NotifyPropertyChanged(); } }
        public double OverbalancePercent { get { return model.overbalancePercent; } set { model.overbalancePercent = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// These three read the model's current engine object, so they follow whichever engine was
        /// last assigned through Engine or by a model reload.
        /// </summary>
        public double ReciprocatingPercent { get { return model.engine.reciprocatingPercent; } set { model.engine.reciprocatingPercent = value; NotifyPropertyChanged(); } }
        public double RotatingPercent { get { return model.engine.rotatingPercent; } set { model.engine.rotatingPercent = value; NotifyPropertyChanged(); } }
        public int CylindersPerBobMass { get { return model.engine.cylindersPerBobMass; } set { model.engine.cylindersPerBobMass = value; NotifyPropertyChanged(); } }
        public double TotalMass { get { return model.TotalMass; } }

        /// <summary>
        /// The engine whose percentages and cylinder count the calculation uses.
        /// </summary>
        public Engine Engine
        {
            // Each read returns a new wrapper, and Engine does not override Equals, so a read
            // never equals an item of engines by reference.
            get { return new Engine(model.engine); }
            set
            {
                // Stores the wrapped engine object itself, so later percent or cylinder edits
                // change that object, which may be a catalogue entry. A null value throws here
                // before the model changes.
                model.engine = value.model;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Logs every input and result of the bob weight calculation, in model units (kg).
        /// </summary>
        public void LogBobWCalculationAndMakeReport()
        {
            logger.Info("Bob weight calculation, engine {0}:", Engine);
            logger.Info("\tRod total {0}, big end {1}, small end {2}, bearing {3}", RodTotalMass, RodBigEndMass, RodSmallEndMass, RodBearingMass);
            logger.Info("\tPiston {0}, rings {1}, pin {2}, locks {3}, support rail {4}, oil {5}", PistonMass, PistonRingMass, PistonPinMass, PinLockMass, SupportRailMass, OilMass);
            logger.Info("\tRotating {0} %, reciprocating {1} %, cylinders per bob {2}, overbalance {3} %", RotatingPercent, ReciprocatingPercent, CylindersPerBobMass, OverbalancePercent);
            // RotatingMass and ReciprocatingMass have no view property, so they are read from the
            // model directly.
            logger.Info("\tRotating mass {0}, reciprocating mass {1}, total bob mass {2}", model.RotatingMass, model.ReciprocatingMass, TotalMass);
        }

        /// <summary>
        /// The empty handler means the Invoke below never meets a null event, even with no
        /// subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// One engine of the catalogue, or the custom engine of the bob weights.
    /// </summary>
    public class Engine
    {
        internal readonly Balancer.Model.Engine model;

        public Engine(Balancer.Model.Engine model)
        {
            // Holds the model engine by reference; the BobWeights.Engine setter hands this same
            // object to the model.
            this.model = model;
        }

        /// <summary>
        /// The name parts, category first, as the engine list shows them.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", model.name);
        }
    }
}
