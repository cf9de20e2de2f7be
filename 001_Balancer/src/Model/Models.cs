/*
 * Defines the in-memory model types and the settings copies that mirror them field by field.
 * Sensor, Sensors and SensorSpacings hold calibration values that Reset restores in place.
 * BobWeights derives a total mass from component masses and an Engine's percentages. In the
 * settings namespace, each type takes a model object in its constructor and returns a new model
 * object from GetModel. EngineInfo reads a comma-separated engine catalogue, with sections marked
 * by a leading caret, into an EngineDirectory and can write one back out. Job loads and saves
 * itself as XML and falls back to a default Job when loading fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Balancer.Model;
using NLog;
using ZALTEMEX.Quantities;
using Microsoft.VisualBasic.FileIO;

namespace Balancer.Model
{
    /// <summary>
    /// Calibration values for one sensor; the constructor calls Reset, so a new instance and a
    /// reset instance hold the same defaults.
    /// </summary>
    public class Sensor
    {
        public double magnitudeCalibrationSipb;
        private double _sipbAngleShift;
        public double offset;
        public SignalBoardRevs revisionLevel;
        public SensorLocation location;
        /// <summary>
        /// Plain wrapper over the backing field with no range check, so any double is stored as
        /// given.
        /// </summary>
        public double sipbAngleShift
        {
            get { return _sipbAngleShift; }
            set { _sipbAngleShift = value; }
        }

        public Sensor()
        {
            Reset();
        }

        /// <summary>
        /// Overwrites every field with its default; Sensors.Reset depends on this to return each
        /// sensor to its initial state without replacing the object.
        /// </summary>
        public void Reset()
        {
            magnitudeCalibrationSipb = 1.0;
            sipbAngleShift = 0.0;
            offset = 2048.0;
            revisionLevel = SignalBoardRevs.A2;
            location = SensorLocation.Rear;
        }
    }

    /// <summary>
    /// Groups the three sensors with their spacings and both calibration objects so they can be
    /// reset together.
    /// </summary>
    public class Sensors
    {
        /// <summary>
        /// Cleared by Reset; nothing in this class sets it to true.
        /// </summary>
        public bool calibrated = false;
        public SensorSpacings spacings = new SensorSpacings();
        public FactoryCalibration factoryCalibration = new FactoryCalibration();
        public OperatorCalibration operatorCalibration = new OperatorCalibration();
        public Sensor sensor1 = new Sensor();
        public Sensor sensor2 = new Sensor();
        public Sensor sensor3 = new Sensor();

        public Sensors()
        {
            Reset();
        }

        /// <summary>
        /// Resets the existing child objects in place instead of creating new ones, so any code
        /// holding a reference to spacings or to a sensor sees the defaults afterwards.
        /// </summary>
        public void Reset()
        {
            calibrated = false;
            spacings.Reset();
            factoryCalibration.Reset();
            operatorCalibration.Reset();
            sensor1.Reset();
            sensor2.Reset();
            sensor3.Reset();
        }
    }

    /// <summary>
    /// The three distances are separate fields; nothing keeps _1To3 tied to the other two, and
    /// Reset gives all three the same value.
    /// </summary>
    public class SensorSpacings
    {
        public double _1To2;
        public double _2To3;
        public double _1To3;

        public SensorSpacings()
        {
            Reset();
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as Sensors.Reset, can restore the defaults
        /// after construction.
        /// </summary>
        internal void Reset()
        {
            _1To2 = 0.508;
            _2To3 = 0.508;
            _1To3 = 0.508;
        }
    }

    public class ModelRoot
    {
        /// <summary>
        /// XmlSerializer skips this field, so it is neither written nor restored with the rest of
        /// the root.
        /// </summary>
        [XmlIgnore]
        public LegacyModel legacyModel;
        /// <summary>
        /// Each read builds a new Part from this root; an assignment hands the root to the value's
        /// Modify method, which applies the value to the root.
        /// </summary>
        public Balancer.JobModel.Part JobModelPart
        {
            get { return new Balancer.JobModel.Part(this); }
            set { value.Modify(this); }
        }
        public Balancer.JobModel.Job JobModelJob
        {
            get { return new Balancer.JobModel.Job(this); }
            set { value.Modify(this); }
        }
        public BobWeights bobWeights = new BobWeights();
        public Encoder encoder = new Encoder();
        public Job job = new Job();
        public Planes planes = new Planes();
        public Machine machine = new Machine();
        public Rotor rotor = new Rotor();
        public Drill drill = new Drill();
        public Slug slug = new Slug();
        /// <summary>
        /// The constructor sets measurement and sensors, but history and daqStatus stay null until
        /// other code assigns them.
        /// </summary>
        public Measurement measurement;
        public Sensors sensors;
        public History history;
        public DaqStatus daqStatus;

        public ModelRoot()
        {
            sensors = new Sensors();
            // Field initializers run before the constructor body, so encoder already holds its
            // Encoder instance when the measurement receives it.
            measurement = new Measurement(encoder);
        }
    }

    /// <summary>
    /// Derives bob-weight masses from component masses, with the engine's percentages and cylinder
    /// count as factors.
    /// </summary>
    public class BobWeights
    {
        /// <summary>
        /// Can go negative if the big-end mass is larger than the total; with the defaults it is
        /// 1.0 - 0.5 = 0.5.
        /// </summary>
        public double RodSmallEndMass { get { return rodTotalMass - rodBigEndMass; } }
        /// <summary>
        /// Defaults: 100 / 100 * (0.5 + 1.0) = 1.5.
        /// </summary>
        public double RotatingMass { get { return engine.rotatingPercent / 100.0 * (rodBigEndMass + rodBearingMass); } }
        /// <summary>
        /// Defaults: 50 / 100 * (0.5 + 1 + 1 + 1 + 1 + 1) = 0.5 * 5.5 = 2.75.
        /// </summary>
        public double ReciprocatingMass { get { return engine.reciprocatingPercent / 100.0 * (RodSmallEndMass + pistonMass + pistonRingMass + pistonPinMass + pinLockMass + supportRailMass); } }
        /// <summary>
        /// Oil is added before the overbalance is applied, so the overbalance scales the oil too;
        /// defaults: (1.5 + 2.75) * 2 + 1.0 = 9.5, times 1.0 = 9.5.
        /// </summary>
        public double TotalMass { get { return Overbalance((RotatingMass + ReciprocatingMass) * engine.cylindersPerBobMass + oilMass); } }

        public double rodTotalMass = 1.0;
        public double rodBigEndMass = .5;
        public double rodBearingMass = 1.0;
        public double pistonMass = 1.0;
        public double pistonPinMass = 1.0;
        public double pinLockMass = 1.0;
        public double pistonRingMass = 1.0;
        public double supportRailMass = 1.0;
        public double oilMass = 1.0;
        public double overbalancePercent = 0.0;
        public Engine engine = new Engine();

        /// <summary>
        /// Scales by the percentage; with overbalancePercent = 10, 9.5 becomes 9.5 * 1.1 = 10.45,
        /// and a negative percentage reduces the mass.
        /// </summary>
        private double Overbalance(double d) { return d * (1 + overbalancePercent / 100); }
    }

    /// <summary>
    /// One catalogue entry; ParseEntry sets name to a two-element array of category and engine
    /// name, while a custom engine keeps the single default element.
    /// </summary>
    public class Engine
    {
        public bool isPreset = false;
        public string[] name = new string[] { "<Custom Engine>" };
        public double reciprocatingPercent = 50;
        public double rotatingPercent = 100;
        public int cylindersPerBobMass = 2;
        public bool isBalanceInternal = true;
        public string notes = "";

        /// <summary>
        /// Emits the same field order ParseEntry reads (name, reciprocating, rotating, cylinders,
        /// i/e, notes), and Write uses this text for each entry; name must hold at least one
        /// element, and the last element is the one printed.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}, {4}, {5}", name[name.Length - 1], reciprocatingPercent, rotatingPercent, cylindersPerBobMass, isBalanceInternal ? "i" : "e", notes);
        }
    }

    /// <summary>
    /// A named group of engines; name is fixed, but notes stays writable because ParseSection
    /// appends to it when a section header repeats.
    /// </summary>
    public class EngineCategory
    {
        public readonly string name;
        public string notes;
        /// <summary>
        /// Keyed by engine name; Dictionary.Add throws ArgumentException on a duplicate name in the
        /// same category.
        /// </summary>
        public readonly IDictionary<string, Engine> engines = new Dictionary<string, Engine>();

        public EngineCategory(string name, string notes)
        {
            this.name = name;
            this.notes = notes;
        }
    }

    /// <summary>
    /// The engine catalogue: categories keyed by name, enumerable as name/category pairs.
    /// </summary>
    public class EngineDirectory : IEnumerable<KeyValuePair<string, EngineCategory>>
    {
        /// <summary>
        /// Keyed by category name; EngineInfo.Parse first adds a category with an empty name to
        /// hold rows that come before any section header.
        /// </summary>
        public readonly IDictionary<string, EngineCategory> engines = new Dictionary<string, EngineCategory>();

        public IEnumerator<KeyValuePair<string, EngineCategory>> GetEnumerator()
        {
            return engines.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both kinds of foreach yield
        /// the same pairs.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Balancer.JobSettingsModel
{
    public class Calibration
    {

    }

    /// <summary>
    /// Settings copy of the drill values; the constructor reads an IDrill and GetModel builds a new
    /// Balancer.Model.Drill with the same five values.
    /// </summary>
    public class Drill
    {
        public const double DiameterDefault = 0.0254;
        public const double DiameterMinimum = 0.001;
        public const double BitDepthMaximumDefault = 0.038099999999999995;
        public const double OperatorDepthMaximumDefault = 0.038099999999999995;
        public const double IncludedTipAngleDefault = 2.0594885173533086;
        public const double DrillHoleClearanceDefault = 0.00127;
        public double diameter = DiameterDefault;
        public double includedTipAngle = IncludedTipAngleDefault;
        public double bitDepthMaximum = BitDepthMaximumDefault;
        public double operatorDepthMaximum = OperatorDepthMaximumDefault;
        public double drillHoleClearance = DrillHoleClearanceDefault;
        public Drill() { }
        /// <summary>
        /// Copies each value from the interface, so later changes to the source drill do not reach
        /// this copy.
        /// </summary>
        public Drill(Balancer.Model.IDrill drill)
        {
            diameter = drill.Diameter;
            includedTipAngle = drill.IncludedTipAngle;
            bitDepthMaximum = drill.BitDepthMaximum;
            operatorDepthMaximum = drill.OperatorDepthMaximum;
            drillHoleClearance = drill.DrillHoleClearance;
        }
        /// <summary>
        /// Always returns a new model object, so editing it does not change these settings.
        /// </summary>
        public Balancer.Model.Drill GetModel()
        {
            var d = new Balancer.Model.Drill();
            d.Diameter = this.diameter;
            d.IncludedTipAngle = this.includedTipAngle;
            d.BitDepthMaximum = this.bitDepthMaximum;
            d.OperatorDepthMaximum = this.operatorDepthMaximum;
            d.DrillHoleClearance = this.drillHoleClearance;
            return d;
        }
    }

    /// <summary>
    /// Reads the engine catalogue file into an EngineDirectory and writes a directory back in the
    /// same section and entry layout.
    /// </summary>
    public class EngineInfo
    {
        private string path;
        /// <summary>
        /// Working state that the parameterless Parse fills while reading; it is replaced once
        /// parsing finishes.
        /// </summary>
        private Model.EngineDirectory engineDirectory = new Model.EngineDirectory();
        /// <summary>
        /// Matches a first field that starts with a caret and captures the rest, less leading
        /// whitespace, as the section name; for example "^  V8" gives "V8".
        /// </summary>
        private readonly Regex section = new Regex(@"^\^\s*(.*)$");
        public EngineInfo(string path) { this.path = path; }
        /// <summary>
        /// TextFieldParser splits each record on commas and skips lines that start with '#';
        /// ReadFields returns null at the end of the data, which ends the loop, and the using block
        /// closes the file even if the callback throws.
        /// </summary>
        public void Parse(Action<string[]> callback)
        {
            using (var parser = new TextFieldParser(path, System.Text.Encoding.UTF8))
            {
                parser.Delimiters = new string[] { "," };
                parser.CommentTokens = new string[] { "#" };

                while (true)
                {
                    var fields = parser.ReadFields();
                    if (fields == null) break;
                    callback(fields);
                }
            }
        }
        /// <summary>
        /// Rows before the first section header go into the empty-named category added here. Each
        /// row is tried first as a section header, then as an engine entry.
        /// </summary>
        public Model.EngineDirectory Parse()
        {
            var line = 0;
            var currentSection = new Model.EngineCategory("", null);
            engineDirectory.engines.Add(currentSection.name, currentSection);
            Parse(fields =>
            {
                // Because || short-circuits, ParseEntry runs only when the row is not a section
                // header; the ref argument updates the captured currentSection, so later rows go
                // to the newly opened category.
                var r = ParseSection(fields, ref currentSection) || ParseEntry(fields, currentSection);
                line++;
            });
            // The filled directory is handed to the caller and the field gets a new empty one;
            // otherwise a second Parse call would add the empty-named category to a directory that
            // already has it, and Add would throw.
            var result = engineDirectory;
            engineDirectory = new Model.EngineDirectory();
            return result;
        }
        /// <summary>
        /// Returns true for a header row and sets currentSection to its category, creating the
        /// category if it is new. Only the second field is taken as notes; any further fields are
        /// ignored.
        /// </summary>
        private bool ParseSection(string[] text, ref Model.EngineCategory currentSection)
        {
            var m = section.Match(text[0]);
            if (m.Success)
            {
                var secName = m.Groups[1].Value;
                var secNotes = text.Length > 1 ? text[1] : null;
                // TryGetValue sets currentSection to null on a miss, so the else branch must
                // assign it before the method returns.
                if (engineDirectory.engines.TryGetValue(secName, out currentSection)) // find and reopen an existing section
                {
                    // Notes from a repeated header are appended with a space: "^ V8, old" followed
                    // later by "^ V8, more" gives "old more"; if the first header had no notes,
                    // the null concatenates as empty and the result is " more".
                    if (secNotes != null) currentSection.notes += " " + secNotes; // coalesce notes from other sections with the same name
                }
                else // add a section
                {
                    currentSection = new Model.EngineCategory(secName, secNotes);
                    engineDirectory.engines.Add(currentSection.name, currentSection);
                }
            }
            return m.Success;
        }
        /// <summary>
        /// Expects at least five fields; fields 1 to 4 are read without a length check, so a
        /// shorter row throws IndexOutOfRangeException. An empty field keeps the Engine default,
        /// and Double.Parse and Int32.Parse use the current culture and throw on text they cannot
        /// parse.
        /// </summary>
        private bool ParseEntry(string[] text, Model.EngineCategory currentSection)
        {
            var model = new Model.Engine();
            var engName = text[0];
            // Storing the category with the engine name lets ToString print only the engine name,
            // since it takes the last element.
            model.name = new string[] { currentSection.name, engName };
            if (text[1] != "") model.reciprocatingPercent = Double.Parse(text[1]);
            if (text[2] != "") model.rotatingPercent = Double.Parse(text[2]);
            if (text[3] != "") model.cylindersPerBobMass = Int32.Parse(text[3]);
            // "i" sets true and "e" sets false; an empty field keeps the default of true, and any
            // other text aborts the whole Parse with the exception below.
            switch (text[4])
            {
                case "i": model.isBalanceInternal = true; break;
                case "e": model.isBalanceInternal = false; break;
                case "": break;
                default: throw new Exception("Invalid balance mode; 'i' or 'e' required.");
            }
            // Notes come from the optional sixth field; any fields after it are dropped.
            if (text.Length > 5) model.notes = text[5];

            // Adds to the current category; a second entry with the same engine name in the same
            // category throws from Dictionary.Add.
            currentSection.engines.Add(engName, model);
            return true;
        }
        /// <summary>
        /// Writes the directory passed in, not the field of the same name. Each category becomes a
        /// "^ name" line, with ", notes" appended only when notes is non-empty, followed by one
        /// tab-prefixed line per engine from Engine.ToString.
        /// </summary>
        public void Write(Model.EngineDirectory engineDirectory, Stream target)
        {
            // Disposing the StreamWriter flushes it and by default also closes the target stream,
            // so the caller's stream is closed when the method returns.
            using (var writer = new StreamWriter(target, System.Text.Encoding.UTF8))
            {
                foreach (var section in engineDirectory)
                {
                    // The empty-named category is written as "^ ", which the section pattern reads
                    // back as the empty name, so it reopens the category that Parse adds first.
                    writer.Write("^ " + section.Value.name);
                    if (section.Value.notes != null && section.Value.notes.Length > 0) writer.WriteLine(", " + section.Value.notes);
                    else writer.WriteLine();
                    foreach (var entry in section.Value.engines)
                    {
                        var text = "\t" + entry.Value;
                        writer.WriteLine(text);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Settings copy of three rows of four coefficients each; the defaults give every magnitude row
    /// {0, 0, 1, 0} and every angle row all zeros.
    /// </summary>
    public class FactoryCalibration
    {
        /// <summary>
        /// readonly protects only the outer reference, so the elements stay writable; the
        /// constructors pass these arrays through Utilities.Arrays.Clone instead of assigning them
        /// directly.
        /// </summary>
        public static readonly double[][] MagPolyCoefsDefault = new double[][] { new double[] { 0.0, 0.0, 1.0, 0.0 }, new double[] { 0.0, 0.0, 1.0, 0.0 }, new double[] { 0.0, 0.0, 1.0, 0.0 } };
        public static readonly double[][] AngPolyCoefsDefault = new double[][] { new double[4], new double[4], new double[4] };
        public double[][] magPolyCoefs;
        public double[][] angPolyCoefs;

        public FactoryCalibration()
        {
            this.magPolyCoefs = global::Utilities.Arrays.Clone<double>(MagPolyCoefsDefault);
            this.angPolyCoefs = global::Utilities.Arrays.Clone<double>(AngPolyCoefsDefault);
        }
        /// <summary>
        /// Conversions in both directions use Utilities.Arrays.Clone, matching the default
        /// constructor.
        /// </summary>
        public FactoryCalibration(Balancer.Model.FactoryCalibration model)
        {
            this.magPolyCoefs = global::Utilities.Arrays.Clone<double>(model.magPolyCoefs);
            this.angPolyCoefs = global::Utilities.Arrays.Clone<double>(model.angPolyCoefs);
        }
        public Balancer.Model.FactoryCalibration GetModel()
        {
            var fc = new Balancer.Model.FactoryCalibration();
            fc.magPolyCoefs = global::Utilities.Arrays.Clone<double>(this.magPolyCoefs);
            fc.angPolyCoefs = global::Utilities.Arrays.Clone<double>(this.angPolyCoefs);
            return fc;
        }
    }

    /// <summary>
    /// Holds the history entries as an array, while GetModel builds the model's list with ToList.
    /// </summary>
    public class History
    {
        public Entry[] entries;
        public History() { this.entries = new Entry[] { }; }
        /// <summary>
        /// Converts each model entry through the static GetSettingsModel method group; a null
        /// entries collection makes Select throw ArgumentNullException.
        /// </summary>
        public History(Balancer.Model.History model) { this.entries = model.entries.Select(Entry.GetSettingsModel).ToArray(); }
        public Balancer.Model.History GetModel() { return new Balancer.Model.History { entries = this.entries.Select(e => e.GetModel()).ToList() }; }

        /// <summary>
        /// Flat settings copy of one history record; both directions copy every field one for one,
        /// so a field added to the model entry must be added here, to the constructor and to
        /// GetModel.
        /// </summary>
        public class Entry
        {
            public string appVersion;
            public int interfaceVersion;

            public string reportTimeStamp;
            public string date;
            public string partName;
            public string partDescription;

            public string partJobName;
            public string partJobCustomerName;
            public string operatorName;

            public double toleranceRotorMass;
            public MassUnit toleranceRotorMassUnits;
            public RotorGrades toleranceRotorGrade;
            public double toleranceRotorOperationalRpm;
            public CMPositions toleranceRotorCmPosition;
            public double toleranceRotorCmOffset;
            public double leftTolerancePlaneUnbalanceTolerance;
            public double rightTolerancePlaneUnbalanceTolerance;
            public double staticUnbalanceTolerance;

            public double LMeasuredBitForceMag;
            public double LMeasuredBitForceAng;
            public double RMeasuredBitForceMag;
            public double RMeasuredBitForceAng;
            public double LSIPB;
            public double RSIPB;
            public double LAngShiftDegrees;
            public double RAngShiftDegrees;

            public double LSMomentSIMag;
            public double LSMomentSIAng;
            public double RSMomentSIMag;
            public double RSMomentSIAng;

            public double UnBalMomentMag;
            public string UnBalMomentMagSymbol;
            public double UnBalMomentAng;
            public string UnBalMomentAngSymbol;
            public double SBRadius;
            public string SBRadiusSymbol;
            public double SBMassMag;
            public string SBMassMagSymbol;
            public double SBMassAng;
            public string SBMassAngSymbol;

            public double Sensor1To2Spacing;
            public double Sensor2To3Spacing;
            public double Sensor1To3Spacing;

            public double LPOffsetFromLS;
            public double RPOffsetFromRS;

            public double LPCRadius;
            public string LPCRadiusSymbol;
            public double LPCMassMag;
            public string LPCMassMagSymbol;
            public double LPCMassAng;
            public string LPCMassAngSymbol;
            public double LPMomentMag;
            public string LPMomentMagSymbol;
            public double LPMomentAng;
            public string LPMomentAngSymbol;

            public double RPCRadius;
            public string RPCRadiusSymbol;
            public double RPCMassMag;
            public string RPCMassMagSymbol;
            public double RPCMassAng;
            public string RPCMassAngSymbol;
            public double RPMomentMag;
            public string RPMomentMagSymbol;
            public double RPMomentAng;
            public string RPMomentAngSymbol;

            public double CoupleSpacing;
            public double CoupleCorrectionRadius;
            public double LeftCoupleMassMagnitude;
            public string LeftCoupleMassMagnitudeSymbol;
            public double LeftCoupleMassAngle;
            public string LeftCoupleMassAngleSymbol;
            public double RightCoupleMassMagnitude;
            public string RightCoupleMassMagnitudeSymbol;
            public double RightCoupleMassAngle;
            public string RightCoupleMassAngleSymbol;

            public int measNumber;
            public string leftMass;
            public string leftAngle;
            public string rightMass;
            public string staticAngle;
            public string staticMass;
            public string rightAngle;
            public int RPM;
            public string measTag;
            public int maxRPM;

            public Entry() { }
            /// <summary>
            /// Field-by-field copy from the model entry; string fields are copied as references,
            /// and enum and numeric fields by value.
            /// </summary>
            public Entry(Balancer.Model.History.Entry model)
            {
                appVersion = model.appVersion;
                interfaceVersion = model.interfaceVersion;
                reportTimeStamp = model.reportTimeStamp;
                date = model.date;
                partName = model.partName;
                partDescription = model.partDescription;
                partJobName = model.partJobName;
                partJobCustomerName = model.partJobCustomerName;
                operatorName = model.operatorName;
                toleranceRotorMass = model.toleranceRotorMass;
                toleranceRotorMassUnits = model.toleranceRotorMassUnits;
                toleranceRotorGrade = model.toleranceRotorGrade;
                toleranceRotorOperationalRpm = model.toleranceRotorOperationalRpm;
                toleranceRotorCmPosition = model.toleranceRotorCmPosition;
                toleranceRotorCmOffset = model.toleranceRotorCmOffset;
                leftTolerancePlaneUnbalanceTolerance = model.leftTolerancePlaneUnbalanceTolerance;
                rightTolerancePlaneUnbalanceTolerance = model.rightTolerancePlaneUnbalanceTolerance;
                staticUnbalanceTolerance = model.staticUnbalanceTolerance;
                LMeasuredBitForceMag = model.LMeasuredBitForceMag;
                LMeasuredBitForceAng = model.LMeasuredBitForceAng;
                RMeasuredBitForceMag = model.RMeasuredBitForceMag;
                RMeasuredBitForceAng = model.RMeasuredBitForceAng;
                LSIPB = model.LSIPB;
                RSIPB = model.RSIPB;
                LAngShiftDegrees = model.LAngShiftDegrees;
                RAngShiftDegrees = model.RAngShiftDegrees;
                LSMomentSIMag = model.LSMomentSIMag;
                LSMomentSIAng = model.LSMomentSIAng;
                RSMomentSIMag = model.RSMomentSIMag;
                RSMomentSIAng = model.RSMomentSIAng;
                UnBalMomentMag = model.UnBalMomentMag;
                UnBalMomentMagSymbol = model.UnBalMomentMagSymbol;
                UnBalMomentAng = model.UnBalMomentAng;
                UnBalMomentAngSymbol = model.UnBalMomentAngSymbol;
                SBRadius = model.SBRadius;
                SBRadiusSymbol = model.SBRadiusSymbol;
                SBMassMag = model.SBMassMag;
                SBMassMagSymbol = model.SBMassMagSymbol;
                SBMassAng = model.SBMassAng;
                SBMassAngSymbol = model.SBMassAngSymbol;
                Sensor1To2Spacing = model.Sensor1To2Spacing;
                Sensor2To3Spacing = model.Sensor2To3Spacing;
                Sensor1To3Spacing = model.Sensor1To3Spacing;
                LPOffsetFromLS = model.LPOffsetFromLS;
                RPOffsetFromRS = model.RPOffsetFromRS;
                LPCRadius = model.LPCRadius;
                LPCRadiusSymbol = model.LPCRadiusSymbol;
                LPCMassMag = model.LPCMassMag;
                LPCMassMagSymbol = model.LPCMassMagSymbol;
                LPCMassAng = model.LPCMassAng;
                LPCMassAngSymbol = model.LPCMassAngSymbol;
                LPMomentMag = model.LPMomentMag;
                LPMomentMagSymbol = model.LPMomentMagSymbol;
                LPMomentAng = model.LPMomentAng;
                LPMomentAngSymbol = model.LPMomentAngSymbol;
                RPCRadius = model.RPCRadius;
                RPCRadiusSymbol = model.RPCRadiusSymbol;
                RPCMassMag = model.RPCMassMag;
                RPCMassMagSymbol = model.RPCMassMagSymbol;
                RPCMassAng = model.RPCMassAng;
                RPCMassAngSymbol = model.RPCMassAngSymbol;
                RPMomentMag = model.RPMomentMag;
                RPMomentMagSymbol = model.RPMomentMagSymbol;
                RPMomentAng = model.RPMomentAng;
                RPMomentAngSymbol = model.RPMomentAngSymbol;
                CoupleSpacing = model.CoupleSpacing;
                CoupleCorrectionRadius = model.CoupleCorrectionRadius;
                LeftCoupleMassMagnitude = model.LeftCoupleMassMagnitude;
                LeftCoupleMassMagnitudeSymbol = model.LeftCoupleMassMagnitudeSymbol;
                LeftCoupleMassAngle = model.LeftCoupleMassAngle;
                LeftCoupleMassAngleSymbol = model.LeftCoupleMassAngleSymbol;
                RightCoupleMassMagnitude = model.RightCoupleMassMagnitude;
                RightCoupleMassMagnitudeSymbol = model.RightCoupleMassMagnitudeSymbol;
                RightCoupleMassAngle = model.RightCoupleMassAngle;
                RightCoupleMassAngleSymbol = model.RightCoupleMassAngleSymbol;
                measNumber = model.measNumber;
                leftMass = model.leftMass;
                leftAngle = model.leftAngle;
                rightMass = model.rightMass;
                staticAngle = model.staticAngle;
                staticMass = model.staticMass;
                rightAngle = model.rightAngle;
                RPM = model.RPM;
                measTag = model.measTag;
                maxRPM = model.maxRPM;
            }
            /// <summary>
            /// Builds a new model entry from these fields, the reverse of the constructor above.
            /// </summary>
            public Balancer.Model.History.Entry GetModel()
            {
                var m = new Balancer.Model.History.Entry();
                m.measNumber = this.measNumber;
                m.appVersion = this.appVersion;
                m.interfaceVersion = this.interfaceVersion;
                m.reportTimeStamp = this.reportTimeStamp;
                m.date = this.date;
                m.partName = this.partName;
                m.partDescription = this.partDescription;
                m.partJobName = this.partJobName;
                m.partJobCustomerName = this.partJobCustomerName;
                m.operatorName = this.operatorName;
                m.toleranceRotorMass = this.toleranceRotorMass;
                m.toleranceRotorMassUnits = this.toleranceRotorMassUnits;
                m.toleranceRotorGrade = this.toleranceRotorGrade;
                m.toleranceRotorOperationalRpm = this.toleranceRotorOperationalRpm;
                m.toleranceRotorCmPosition = this.toleranceRotorCmPosition;
                m.toleranceRotorCmOffset = this.toleranceRotorCmOffset;
                m.leftTolerancePlaneUnbalanceTolerance = this.leftTolerancePlaneUnbalanceTolerance;
                m.rightTolerancePlaneUnbalanceTolerance = this.rightTolerancePlaneUnbalanceTolerance;
                m.staticUnbalanceTolerance = this.staticUnbalanceTolerance;
                m.LMeasuredBitForceMag = this.LMeasuredBitForceMag;
                m.LMeasuredBitForceAng = this.LMeasuredBitForceAng;
                m.RMeasuredBitForceMag = this.RMeasuredBitForceMag;
                m.RMeasuredBitForceAng = this.RMeasuredBitForceAng;
                m.LSIPB = this.LSIPB;
                m.RSIPB = this.RSIPB;
                m.LAngShiftDegrees = this.LAngShiftDegrees;
                m.RAngShiftDegrees = this.RAngShiftDegrees;
                m.LSMomentSIMag = this.LSMomentSIMag;
                m.LSMomentSIAng = this.LSMomentSIAng;
                m.RSMomentSIMag = this.RSMomentSIMag;
                m.RSMomentSIAng = this.RSMomentSIAng;
                m.UnBalMomentMag = this.UnBalMomentMag;
                m.UnBalMomentMagSymbol = this.UnBalMomentMagSymbol;
                m.UnBalMomentAng = this.UnBalMomentAng;
                m.UnBalMomentAngSymbol = this.UnBalMomentAngSymbol;
                m.SBRadius = this.SBRadius;
                m.SBRadiusSymbol = this.SBRadiusSymbol;
                m.SBMassMag = this.SBMassMag;
                m.SBMassMagSymbol = this.SBMassMagSymbol;
                m.SBMassAng = this.SBMassAng;
                m.SBMassAngSymbol = this.SBMassAngSymbol;
                m.Sensor1To2Spacing = this.Sensor1To2Spacing;
                m.Sensor2To3Spacing = this.Sensor2To3Spacing;
                m.Sensor1To3Spacing = this.Sensor1To3Spacing;
                m.LPOffsetFromLS = this.LPOffsetFromLS;
                m.RPOffsetFromRS = this.RPOffsetFromRS;
                m.LPCRadius = this.LPCRadius;
                m.LPCRadiusSymbol = this.LPCRadiusSymbol;
                m.LPCMassMag = this.LPCMassMag;
                m.LPCMassMagSymbol = this.LPCMassMagSymbol;
                m.LPCMassAng = this.LPCMassAng;
                m.LPCMassAngSymbol = this.LPCMassAngSymbol;
                m.LPMomentMag = this.LPMomentMag;
                m.LPMomentMagSymbol = this.LPMomentMagSymbol;
                m.LPMomentAng = this.LPMomentAng;
                m.LPMomentAngSymbol = this.LPMomentAngSymbol;
                m.RPCRadius = this.RPCRadius;
                m.RPCRadiusSymbol = this.RPCRadiusSymbol;
                m.RPCMassMag = this.RPCMassMag;
                m.RPCMassMagSymbol = this.RPCMassMagSymbol;
                m.RPCMassAng = this.RPCMassAng;
                m.RPCMassAngSymbol = this.RPCMassAngSymbol;
                m.RPMomentMag = this.RPMomentMag;
                m.RPMomentMagSymbol = this.RPMomentMagSymbol;
                m.RPMomentAng = this.RPMomentAng;
                m.RPMomentAngSymbol = this.RPMomentAngSymbol;
                m.CoupleSpacing = this.CoupleSpacing;
                m.CoupleCorrectionRadius = this.CoupleCorrectionRadius;
                m.LeftCoupleMassMagnitude = this.LeftCoupleMassMagnitude;
                m.LeftCoupleMassMagnitudeSymbol = this.LeftCoupleMassMagnitudeSymbol;
                m.LeftCoupleMassAngle = this.LeftCoupleMassAngle;
                m.LeftCoupleMassAngleSymbol = this.LeftCoupleMassAngleSymbol;
                m.RightCoupleMassMagnitude = this.RightCoupleMassMagnitude;
                m.RightCoupleMassMagnitudeSymbol = this.RightCoupleMassMagnitudeSymbol;
                m.RightCoupleMassAngle = this.RightCoupleMassAngle;
                m.RightCoupleMassAngleSymbol = this.RightCoupleMassAngleSymbol;
                m.measNumber = this.measNumber;
                m.leftMass = this.leftMass;
                m.leftAngle = this.leftAngle;
                m.rightMass = this.rightMass;
                m.staticAngle = this.staticAngle;
                m.staticMass = this.staticMass;
                m.rightAngle = this.rightAngle;
                m.RPM = this.RPM;
                m.measTag = this.measTag;
                m.maxRPM = this.maxRPM;
                return m;
            }
            /// <summary>
            /// Static forms of the two conversions, usable as method groups in LINQ calls such as
            /// the Select in the History constructor.
            /// </summary>
            public static Balancer.Model.History.Entry GetModel(Entry e) { return e.GetModel(); }
            public static Entry GetSettingsModel(Balancer.Model.History.Entry m) { return new Entry(m); }
        }
    }

    /// <summary>
    /// Serializable job settings with default names and file constants; Deserialize and Serialize
    /// read and write it as XML through Utilities.Serializer.
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Evaluated once when the type is initialized, giving Default.job in the current user's
        /// personal folder.
        /// </summary>
        public static readonly string PathDefault = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Default.job");
        public const string Extension = "job";
        public const string BasenameDefault = "Default";
        /// <summary>
        /// Follows the "description|pattern" layout of a file-dialog filter.
        /// </summary>
        public const string Filter = "Balancer Job Files (*.job)|*.job";
        /// <summary>
        /// Built from the two constants above, so it reads "Default.job".
        /// </summary>
        public const string FilenameDefault = BasenameDefault + "." + Extension;
        public const int PositionResolutionDefault = 360;
        public const string JobNameDefault = "Default Job Name";
        public const string CustomerNameDefault = "Default Customer Name";
        public const string OperatorNameDefault = "Default Operator Name";
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public Measurement measurement;
        public History history;
        public PartFile part;
        public int positionResolution = PositionResolutionDefault;
        public string operatorName = OperatorNameDefault;
        public string customerName = CustomerNameDefault;
        public string jobName = JobNameDefault;

        /// <summary>
        /// Creates empty child objects so a new job has a complete tree to edit or save.
        /// </summary>
        public Job()
        {
            measurement = new Measurement();
            history = new History();
            part = new PartFile();
        }
        /// <summary>
        /// Copies the four scalars, then converts the measurement, history and part through their
        /// own model constructors.
        /// </summary>
        public Job(Balancer.JobModel.Job model)
        {
            positionResolution = model.positionResolution;
            operatorName = model.operatorName;
            customerName = model.customerName;
            jobName = model.jobName;
            measurement = new Measurement(model.measurement);
            history = new History(model.history);
            part = new PartFile(model.part);
        }
        /// <summary>
        /// The encoder is used only for the measurement conversion; the history and part
        /// conversions do not take it.
        /// </summary>
        public Balancer.JobModel.Job GetModel(Model.Encoder encoder)
        {
            var j = new Balancer.JobModel.Job();
            j.positionResolution = this.positionResolution;
            j.operatorName = this.operatorName;
            j.customerName = this.customerName;
            j.jobName = this.jobName;
            j.measurement = this.measurement.GetModel(encoder);
            j.history = this.history.GetModel();
            j.part = this.part.GetModel();
            return j;
        }

        /// <summary>
        /// Returns a default Job instead of throwing when the file cannot be opened or read, or
        /// when the XML is bad. A missing file raises FileNotFoundException, which is an
        /// IOException, so it also yields the default; exceptions of other types, such as
        /// UnauthorizedAccessException, still propagate.
        /// </summary>
        public static Job Deserialize(string path)
        {
            Job job;
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        job = global::Utilities.Serializer.DeserializeFromXml<Job>(fs);
                    }
                    catch (InvalidOperationException Exception)
                    {
                        // Malformed XML surfaces as an InvalidOperationException wrapping an
                        // XmlException; that case is logged as invalid XML, and every other
                        // InvalidOperationException is logged as an unknown error. Both cases fall
                        // back to a default Job.
                        if (Exception.InnerException is System.Xml.XmlException)
                        {
                            logger.Error<InvalidOperationException>("Invalid XML in job file.", Exception);
                            logger.Info("Using default job data.");
                        }
                        else
                        {
                            logger.Error<InvalidOperationException>("Unknown internal error while loading job.", Exception);
                        }
                        job = new Job();
                    }
                }
            }
            catch (IOException F)
            {
                logger.Error<IOException>("Failed to load job file.", F);
                logger.Info("Using default job data.");
                job = new Job();
            }

            return job;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before the job is written.
        /// </summary>
        public static void Serialize(string path, Job job)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    global::Utilities.Serializer.SerializeToXml<Job>(job, fs);
                }
            }
            catch (IOException F)
            {
                // The failure is passed on, so the caller can retry and report it.
                logger.Info<IOException>("Failed to save job file.", F);
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }
    }
}
