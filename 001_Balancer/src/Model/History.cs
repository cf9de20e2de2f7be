/*
 * Holds the report settings and the list of recorded measurements. Each Entry is a flat set of
 * public fields describing one measurement: identity, tolerances, measured vectors, corrections,
 * and the unit symbols they were saved in. Entry(int) numbers and time-stamps a new entry.
 * GetLogEventInfo turns every field into an NLog event property for the CSV measurement log.
 */
using System;
using System.Collections.Generic;
using ZALTEMEX.Quantities;

namespace Balancer.Model
{
    /// <summary>
    /// Report settings and the measurement history entries.
    /// </summary>
    public class History
    {
        /// <summary>
        /// These three defaults come from SettingsModel.History, so a freshly constructed History
        /// starts with the standard report file, folder and no custom report.
        /// </summary>
        public string reportFilename = SettingsModel.History.ReportFilenameDefault;
        public string reportDirectory = SettingsModel.History.ReportDirectoryDefault;
        public bool loadCustomReport = SettingsModel.History.LoadCustomReportDefault;
        /// <summary>
        /// The list starts empty rather than null, so entries can be added or counted without a
        /// null check.
        /// </summary>
        public List<Entry> entries = new List<Entry>();

        public History() { }

        /// <summary>
        /// One measurement as reported: identity, tolerances, measured vectors and corrections.
        /// Values are in the view units their *Symbol fields name.
        /// </summary>
        public class Entry
        {
            /// <summary>
            /// Entry(int) fills appVersion, interfaceVersion, reportTimeStamp and date; the
            /// parameterless constructor leaves them null or zero.
            /// </summary>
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
            /// <summary>
            /// Unlike the double fields above, these masses and angles are kept as text, so they
            /// carry whatever formatting they were given when set.
            /// </summary>
            public string leftMass;
            public string leftAngle;
            public string rightMass;
            public string staticAngle;
            public string staticMass;
            public string rightAngle;
            /// <summary>
            /// RPM and maxRPM are whole numbers, unlike the double operational rpm in the
            /// tolerances.
            /// </summary>
            public int RPM;
            public string measTag;
            public int maxRPM;

            /// <summary>
            /// Tolerance masses, derived from the tolerances and correction radii when the radii are
            /// set; not saved.
            /// </summary>
            public double leftToleranceMass;
            public double rightToleranceMass;
            public double staticToleranceMass;

            /// <summary>
            /// Every field keeps its type default here: strings null, numbers zero, measNumber 0,
            /// no time stamp.
            /// </summary>
            public Entry() { }

            /// <summary>
            /// A new entry numbered measNumber, stamped with the program version and the time.
            /// </summary>
            public Entry(int measNumber)
            {
                // DateTime.Now is read once so that reportTimeStamp and date describe the same
                // instant; two separate reads could fall on either side of midnight.
                DateTime now = DateTime.Now;
                this.measNumber = measNumber;
                appVersion = Provisional.BalancerAppVersion;
                interfaceVersion = Reports.InterfaceVersion;
                // The year-first pattern with a 24-hour clock makes stamps from the same year sort
                // as text in time order.
                reportTimeStamp = now.ToString("yyyy-MM-dd HH:mm:ss");
                // ToShortDateString follows the current culture, so the look of date can vary
                // between machines while reportTimeStamp keeps its fixed pattern.
                date = now.ToShortDateString();
            }

            /// <summary>
            /// Units of the entry's lengths, masses, moments and angles, as saved with the left plane values.
            /// </summary>
            public string LengthSymbol { get { return LPCRadiusSymbol; } }
            public string MassSymbol { get { return LPCMassMagSymbol; } }
            public string MomentSymbol { get { return LPMomentMagSymbol; } }
            /// <summary>
            /// All four symbols are read from left-plane fields, so they stay null on an entry
            /// whose left-plane symbols were never set.
            /// </summary>
            public string AngleSymbol { get { return LPCMassAngSymbol; } }

            /// <summary>
            /// A log event carrying every field of the entry as an event property of the same name,
            /// for the measurement CSV log.
            /// </summary>
            public NLog.LogEventInfo GetLogEventInfo()
            {
                // The logger name "CSVMeasLogger" lets NLog rules route the event, and measTag
                // becomes the message text.
                NLog.LogEventInfo info = new NLog.LogEventInfo(NLog.LogLevel.Info, "CSVMeasLogger", measTag);
                // GetFields() with no binding flags returns public fields only, so every field
                // above becomes a property, including the tolerance masses that are not saved,
                // while the Symbol properties are skipped. A new public field therefore adds a log
                // property with no further change.
                foreach (System.Reflection.FieldInfo field in typeof(Entry).GetFields())
                {
                    // Field names are unique, so the indexer never overwrites a value; null fields
                    // are stored as null.
                    info.Properties[field.Name] = field.GetValue(this);
                }
                return info;
            }
        }
    }
}
