/*
 * Holds report-generator settings and per-measurement history records in a plain-field form that
 * mirrors Balancer.Model.History and its nested Entry. Each class converts in both directions: a
 * constructor takes the model object and copies its values into public fields, and GetModel builds
 * a fresh model object from those fields. No value is checked, converted or recomputed on the way,
 * so what is captured comes back unchanged. Entry also offers static wrappers so collections of
 * entries can be converted with a method group. The report directory default depends on
 * Provisional.BalancerAppLocation, which is read once when the type initializes.
 */
using Balancer.Model;
using Balancer.Properties;


namespace Balancer.SettingsModel
{
    /// <summary>
    /// Uses public fields rather than properties. The two-way copies assign each field to the model
    /// member of the same name, so a field's type must stay assignable to and from its model
    /// counterpart.
    /// </summary>
    public class History 
    {
        /// <summary>
        /// This constant default for reportFilename holds a bare file name with no directory part.
        /// </summary>
        public const string ReportFilenameDefault = "BalancerReportGenerator.xlsm";
        /// <summary>
        /// This is static readonly rather than const because Path.Combine must run at type
        /// initialization. The value is Provisional.BalancerAppLocation with a ReportGenerator
        /// subfolder appended, so it follows wherever that location points when the type first
        /// loads.
        /// </summary>
        public static readonly string ReportDirectoryDefault = System.IO.Path.Combine(new string[] { Provisional.BalancerAppLocation, "ReportGenerator" });
        public const bool LoadCustomReportDefault = false;

        /// <summary>
        /// These initial values apply only to objects built with the parameterless constructor; the
        /// model constructor overwrites all three.
        /// </summary>
        public string reportFilename = ReportFilenameDefault;
        public string reportDirectory = ReportDirectoryDefault;
        /// <summary>
        /// Starts false, matching LoadCustomReportDefault, but it is written as a literal, so
        /// changing the constant alone does not change this field's default.
        /// </summary>
        public bool loadCustomReport = false;

        public History()
        { }
        
        /// <summary>
        /// Copies the three report settings from the model. A null model throws
        /// NullReferenceException at the first read.
        /// </summary>
        public History(Balancer.Model.History model)
        {
            this.reportFilename = model.reportFilename;
            this.reportDirectory = model.reportDirectory;
            this.loadCustomReport = model.loadCustomReport;
        }

        /// <summary>
        /// Returns a new model on each call, so edits to the returned object do not flow back here.
        /// The two strings are shared references, and since strings are immutable, neither side can
        /// alter the other's text.
        /// </summary>
        public Balancer.Model.History GetModel()
        {
            Balancer.Model.History newModel = new Balancer.Model.History();

            newModel.reportFilename = this.reportFilename;
            newModel.reportDirectory = this.reportDirectory;
            newModel.loadCustomReport = this.loadCustomReport;
            
            return newModel;
        }

        /// <summary>
        /// One history record of a run: identifying text, rotor tolerance inputs, measured and
        /// computed results, and display strings. Many numeric results travel with a matching
        /// ...Symbol string, and nothing in this class interprets either one. Like History itself,
        /// it converts to and from Balancer.Model.History.Entry by copying every member.
        /// </summary>
        public class Entry
        {
            /// <summary>
            /// appVersion and interfaceVersion are copied verbatim, and nothing in this class
            /// compares them with the running application.
            /// </summary>
            public string appVersion;
            public int interfaceVersion;
            /// <summary>
            /// reportTimeStamp and date are kept as strings, so their format is whatever the model
            /// produced, and no parsing happens on either copy.
            /// </summary>
            public string reportTimeStamp;
            public string date;
            public string partName;
            public string partDescription;
            public string partJobName;
            public string partJobCustomerName;
            public string operatorName;
            /// <summary>
            /// toleranceRotorMass is a bare number that only has meaning together with
            /// toleranceRotorMassUnits. The two are copied as a pair with no unit conversion.
            /// </summary>
            public double toleranceRotorMass;
            public ZALTEMEX.Quantities.MassUnit toleranceRotorMassUnits;
            /// <summary>
            /// Enum fields such as toleranceRotorGrade and toleranceRotorCmPosition are copied by
            /// value. A value with no named member still passes through as its underlying number.
            /// </summary>
            public RotorGrades toleranceRotorGrade;
            public double toleranceRotorOperationalRpm;
            public CMPositions toleranceRotorCmPosition;
            public double toleranceRotorCmOffset;
            public double leftTolerancePlaneUnbalanceTolerance;
            public double rightTolerancePlaneUnbalanceTolerance;
            public double staticUnbalanceTolerance;
            /// <summary>
            /// Mag and Ang fields come in pairs under the L and R prefixes. Keep both members of a
            /// pair in the two copy methods so a record never carries half of one.
            /// </summary>
            public double LMeasuredBitForceMag;
            public double LMeasuredBitForceAng;
            public double RMeasuredBitForceMag;
            public double RMeasuredBitForceAng;
            public double LSIPB;
            public double RSIPB;
            /// <summary>
            /// Only these two angle fields carry a unit in their names; the other angle fields here
            /// fix no unit.
            /// </summary>
            public double LAngShiftDegrees;
            public double RAngShiftDegrees;
            public double LSMomentSIMag;
            public double LSMomentSIAng;
            public double RSMomentSIMag;
            public double RSMomentSIAng;
            /// <summary>
            /// From here on, many doubles have a companion string ending in Symbol. The string is
            /// stored beside the number, not derived from it, so updating one leaves the other as
            /// it was.
            /// </summary>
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
            /// <summary>
            /// All three spacings are stored separately. Sensor1To3Spacing is not recomputed from
            /// the other two, so a record can hold values that do not add up.
            /// </summary>
            public double Sensor1To2Spacing;
            public double Sensor2To3Spacing;
            public double Sensor1To3Spacing;
            public double LPOffsetFromLS;
            public double RPOffsetFromRS;
            /// <summary>
            /// The LPC and LP fields, and the RPC and RP fields after them, follow the same
            /// value-then-Symbol pattern for magnitude and angle. Add any new pair in that order to
            /// both copy lists.
            /// </summary>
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
            /// <summary>
            /// The couple block mixes two styles: CoupleSpacing and CoupleCorrectionRadius have no
            /// Symbol string, while the mass magnitude and angle fields each have one.
            /// </summary>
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
            /// <summary>
            /// leftMass, leftAngle and the other strings that follow hold text exactly as the model
            /// had it, separate from the numeric results above. RPM and maxRPM are ints, while
            /// toleranceRotorOperationalRpm is a double.
            /// </summary>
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

            /// <summary>
            /// Leaves every string null, every number zero and every enum at its zero value, and
            /// GetModel copies those values unchanged.
            /// </summary>
            public Entry()
            { }

            /// <summary>
            /// Copies the model field by field. This list and the one in GetModel must name the
            /// same members; a member missing from either is lost in that direction of a round
            /// trip. A null model throws NullReferenceException at the first read.
            /// </summary>
            public Entry(Balancer.Model.History.Entry model)
            {
                this.appVersion = model.appVersion;
                this.interfaceVersion = model.interfaceVersion;
                this.reportTimeStamp = model.reportTimeStamp;
                this.date = model.date;
                this.partName = model.partName;
                this.partDescription = model.partDescription;
                this.partJobName = model.partJobName;
                this.partJobCustomerName = model.partJobCustomerName;
                this.operatorName = model.operatorName;
                // The tolerance inputs are copied as stored, and no tolerance is recomputed from
                // the grade, mass or rpm here.
                this.toleranceRotorMass = model.toleranceRotorMass;
                this.toleranceRotorMassUnits = model.toleranceRotorMassUnits;
                this.toleranceRotorGrade = model.toleranceRotorGrade;
                this.toleranceRotorOperationalRpm = model.toleranceRotorOperationalRpm;
                this.toleranceRotorCmPosition = model.toleranceRotorCmPosition;
                this.toleranceRotorCmOffset = model.toleranceRotorCmOffset;
                this.leftTolerancePlaneUnbalanceTolerance = model.leftTolerancePlaneUnbalanceTolerance;
                this.rightTolerancePlaneUnbalanceTolerance = model.rightTolerancePlaneUnbalanceTolerance;
                this.staticUnbalanceTolerance = model.staticUnbalanceTolerance;
                this.LMeasuredBitForceMag = model.LMeasuredBitForceMag;
                this.LMeasuredBitForceAng = model.LMeasuredBitForceAng;
                this.RMeasuredBitForceMag = model.RMeasuredBitForceMag;
                this.RMeasuredBitForceAng = model.RMeasuredBitForceAng;
                this.LSIPB = model.LSIPB;
                this.RSIPB = model.RSIPB;
                this.LAngShiftDegrees = model.LAngShiftDegrees;
                this.RAngShiftDegrees = model.RAngShiftDegrees;
                this.LSMomentSIMag = model.LSMomentSIMag;
                this.LSMomentSIAng = model.LSMomentSIAng;
                this.RSMomentSIMag = model.RSMomentSIMag;
                this.RSMomentSIAng = model.RSMomentSIAng;
                // Each value is listed directly before its Symbol string, which keeps pairs
                // together and makes a missing partner easy to spot when the member lists change.
                this.UnBalMomentMag = model.UnBalMomentMag;
                this.UnBalMomentMagSymbol = model.UnBalMomentMagSymbol;
                this.UnBalMomentAng = model.UnBalMomentAng;
                this.UnBalMomentAngSymbol = model.UnBalMomentAngSymbol;
                this.SBRadius = model.SBRadius;
                this.SBRadiusSymbol = model.SBRadiusSymbol;
                this.SBMassMag = model.SBMassMag;
                this.SBMassMagSymbol = model.SBMassMagSymbol;
                this.SBMassAng = model.SBMassAng;
                this.SBMassAngSymbol = model.SBMassAngSymbol;
                this.Sensor1To2Spacing = model.Sensor1To2Spacing;
                this.Sensor2To3Spacing = model.Sensor2To3Spacing;
                this.Sensor1To3Spacing = model.Sensor1To3Spacing;
                this.LPOffsetFromLS = model.LPOffsetFromLS;
                this.RPOffsetFromRS = model.RPOffsetFromRS;
                this.LPCRadius = model.LPCRadius;
                this.LPCRadiusSymbol = model.LPCRadiusSymbol;
                this.LPCMassMag = model.LPCMassMag;
                this.LPCMassMagSymbol = model.LPCMassMagSymbol;
                this.LPCMassAng = model.LPCMassAng;
                this.LPCMassAngSymbol = model.LPCMassAngSymbol;
                this.LPMomentMag = model.LPMomentMag;
                this.LPMomentMagSymbol = model.LPMomentMagSymbol;
                this.LPMomentAng = model.LPMomentAng;
                this.LPMomentAngSymbol = model.LPMomentAngSymbol;
                this.RPCRadius = model.RPCRadius;
                this.RPCRadiusSymbol = model.RPCRadiusSymbol;
                this.RPCMassMag = model.RPCMassMag;
                this.RPCMassMagSymbol = model.RPCMassMagSymbol;
                this.RPCMassAng = model.RPCMassAng;
                this.RPCMassAngSymbol = model.RPCMassAngSymbol;
                this.RPMomentMag = model.RPMomentMag;
                this.RPMomentMagSymbol = model.RPMomentMagSymbol;
                this.RPMomentAng = model.RPMomentAng;
                this.RPMomentAngSymbol = model.RPMomentAngSymbol;
                this.CoupleSpacing = model.CoupleSpacing;
                this.CoupleCorrectionRadius = model.CoupleCorrectionRadius;
                this.LeftCoupleMassMagnitude = model.LeftCoupleMassMagnitude;
                this.LeftCoupleMassMagnitudeSymbol = model.LeftCoupleMassMagnitudeSymbol;
                this.LeftCoupleMassAngle = model.LeftCoupleMassAngle;
                this.LeftCoupleMassAngleSymbol = model.LeftCoupleMassAngleSymbol;
                this.RightCoupleMassMagnitude = model.RightCoupleMassMagnitude;
                this.RightCoupleMassMagnitudeSymbol = model.RightCoupleMassMagnitudeSymbol;
                this.RightCoupleMassAngle = model.RightCoupleMassAngle;
                this.RightCoupleMassAngleSymbol = model.RightCoupleMassAngleSymbol;
                // The string display fields are copied after the numeric results in both
                // directions.
                this.measNumber = model.measNumber;
                this.leftMass = model.leftMass;
                this.leftAngle = model.leftAngle;
                this.rightMass = model.rightMass;
                this.staticAngle = model.staticAngle;
                this.staticMass = model.staticMass;
                this.rightAngle = model.rightAngle;
                this.RPM = model.RPM;
                this.measTag = model.measTag;
                this.maxRPM = model.maxRPM;
            }

            /// <summary>
            /// Builds a new model entry on each call. measNumber is assigned first here but sits
            /// before RPM in the constructor, so compare the two lists by member name, not by
            /// position, when adding a field.
            /// </summary>
            public Balancer.Model.History.Entry GetModel()
            {
                Balancer.Model.History.Entry newModel = new Balancer.Model.History.Entry();

                newModel.measNumber = this.measNumber;
                newModel.appVersion = this.appVersion;
                newModel.interfaceVersion = this.interfaceVersion;
                newModel.reportTimeStamp = this.reportTimeStamp;
                newModel.date = this.date;
                newModel.partName = this.partName;
                newModel.partDescription = this.partDescription;
                newModel.partJobName = this.partJobName;
                newModel.partJobCustomerName = this.partJobCustomerName;
                newModel.operatorName = this.operatorName;
                newModel.toleranceRotorMass = this.toleranceRotorMass;
                newModel.toleranceRotorMassUnits = this.toleranceRotorMassUnits;
                newModel.toleranceRotorGrade = this.toleranceRotorGrade;
                newModel.toleranceRotorOperationalRpm = this.toleranceRotorOperationalRpm;
                newModel.toleranceRotorCmPosition = this.toleranceRotorCmPosition;
                newModel.toleranceRotorCmOffset = this.toleranceRotorCmOffset;
                newModel.leftTolerancePlaneUnbalanceTolerance = this.leftTolerancePlaneUnbalanceTolerance;
                newModel.rightTolerancePlaneUnbalanceTolerance = this.rightTolerancePlaneUnbalanceTolerance;
                newModel.staticUnbalanceTolerance = this.staticUnbalanceTolerance;
                newModel.LMeasuredBitForceMag = this.LMeasuredBitForceMag;
                newModel.LMeasuredBitForceAng = this.LMeasuredBitForceAng;
                newModel.RMeasuredBitForceMag = this.RMeasuredBitForceMag;
                newModel.RMeasuredBitForceAng = this.RMeasuredBitForceAng;
                newModel.LSIPB = this.LSIPB;
                newModel.RSIPB = this.RSIPB;
                newModel.LAngShiftDegrees = this.LAngShiftDegrees;
                newModel.RAngShiftDegrees = this.RAngShiftDegrees;
                newModel.LSMomentSIMag = this.LSMomentSIMag;
                newModel.LSMomentSIAng = this.LSMomentSIAng;
                newModel.RSMomentSIMag = this.RSMomentSIMag;
                newModel.RSMomentSIAng = this.RSMomentSIAng;
                newModel.UnBalMomentMag = this.UnBalMomentMag;
                newModel.UnBalMomentMagSymbol = this.UnBalMomentMagSymbol;
                newModel.UnBalMomentAng = this.UnBalMomentAng;
                newModel.UnBalMomentAngSymbol = this.UnBalMomentAngSymbol;
                newModel.SBRadius = this.SBRadius;
                newModel.SBRadiusSymbol = this.SBRadiusSymbol;
                newModel.SBMassMag = this.SBMassMag;
                newModel.SBMassMagSymbol = this.SBMassMagSymbol;
                newModel.SBMassAng = this.SBMassAng;
                newModel.SBMassAngSymbol = this.SBMassAngSymbol;
                newModel.Sensor1To2Spacing = this.Sensor1To2Spacing;
                newModel.Sensor2To3Spacing = this.Sensor2To3Spacing;
                newModel.Sensor1To3Spacing = this.Sensor1To3Spacing;
                newModel.LPOffsetFromLS = this.LPOffsetFromLS;
                newModel.RPOffsetFromRS = this.RPOffsetFromRS;
                newModel.LPCRadius = this.LPCRadius;
                newModel.LPCRadiusSymbol = this.LPCRadiusSymbol;
                newModel.LPCMassMag = this.LPCMassMag;
                newModel.LPCMassMagSymbol = this.LPCMassMagSymbol;
                newModel.LPCMassAng = this.LPCMassAng;
                newModel.LPCMassAngSymbol = this.LPCMassAngSymbol;
                newModel.LPMomentMag = this.LPMomentMag;
                newModel.LPMomentMagSymbol = this.LPMomentMagSymbol;
                newModel.LPMomentAng = this.LPMomentAng;
                newModel.LPMomentAngSymbol = this.LPMomentAngSymbol;
                newModel.RPCRadius = this.RPCRadius;
                newModel.RPCRadiusSymbol = this.RPCRadiusSymbol;
                newModel.RPCMassMag = this.RPCMassMag;
                newModel.RPCMassMagSymbol = this.RPCMassMagSymbol;
                newModel.RPCMassAng = this.RPCMassAng;
                newModel.RPCMassAngSymbol = this.RPCMassAngSymbol;
                newModel.RPMomentMag = this.RPMomentMag;
                newModel.RPMomentMagSymbol = this.RPMomentMagSymbol;
                newModel.RPMomentAng = this.RPMomentAng;
                newModel.RPMomentAngSymbol = this.RPMomentAngSymbol;
                newModel.CoupleSpacing = this.CoupleSpacing;
                newModel.CoupleCorrectionRadius = this.CoupleCorrectionRadius;
                newModel.LeftCoupleMassMagnitude = this.LeftCoupleMassMagnitude;
                newModel.LeftCoupleMassMagnitudeSymbol = this.LeftCoupleMassMagnitudeSymbol;
                newModel.LeftCoupleMassAngle = this.LeftCoupleMassAngle;
                newModel.LeftCoupleMassAngleSymbol = this.LeftCoupleMassAngleSymbol;
                newModel.RightCoupleMassMagnitude = this.RightCoupleMassMagnitude;
                newModel.RightCoupleMassMagnitudeSymbol = this.RightCoupleMassMagnitudeSymbol;
                newModel.RightCoupleMassAngle = this.RightCoupleMassAngle;
                newModel.RightCoupleMassAngleSymbol = this.RightCoupleMassAngleSymbol;
                // These strings are shared with the new model rather than rebuilt, and because
                // strings are immutable neither side can change the other's text.
                newModel.leftMass = this.leftMass;
                newModel.leftAngle = this.leftAngle;
                newModel.rightMass = this.rightMass;
                newModel.staticAngle = this.staticAngle;
                newModel.staticMass = this.staticMass;
                newModel.rightAngle = this.rightAngle;
                newModel.RPM = this.RPM;
                newModel.measTag = this.measTag;
                newModel.maxRPM = this.maxRPM;

                return newModel;
            }

            /// <summary>
            /// Static form of GetModel with the Converter&lt;History.Entry,
            /// Balancer.Model.History.Entry&gt; shape, so it can be passed as a method group, for
            /// example to List.ConvertAll. A null entry throws NullReferenceException.
            /// </summary>
            public static Balancer.Model.History.Entry GetModel(History.Entry entry)
            {
                return entry.GetModel();
            }

            /// <summary>
            /// Inverse of the static GetModel: it wraps the copying constructor so a collection of
            /// model entries can be turned into settings entries in one call.
            /// </summary>
            public static History.Entry GetSettingsModel(Balancer.Model.History.Entry model)
            {
                return new History.Entry(model);
            }
        }

    }
}
