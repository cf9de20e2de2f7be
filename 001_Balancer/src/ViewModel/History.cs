/*
 * Wraps a Balancer.Model.History and its measurement entries for data binding. Each settable
 * property reads and writes the wrapped model field directly, then raises PropertyChanged with its
 * own name, so the view model keeps no copy of the data. The nested Entry class does the same for
 * one measurement record. It also adds Complete, which turns raw result numbers into display
 * strings, and SetTolerances, which stores the tolerance totals that the three correction-radius
 * setters later divide into tolerance masses. SetTolerances therefore has to run before those
 * radii are set. The outer class keeps the entries in a plain public list that callers fill.
 */
using Balancer.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// The outer object holds only the report settings and the entry list; each measurement's data
    /// lives in its Entry.
    /// </summary>
    public class History : INotifyPropertyChanged2
    {
        /// <summary>
        /// Assigned once in the constructor. The three report properties read and write it, so a
        /// null model makes each of their getters and setters throw NullReferenceException.
        /// </summary>
        private Balancer.Model.History model;

        /// <summary>
        /// The setter writes the model field first and only then raises the event, so a handler
        /// that reads ReportFilename already sees the new value.
        /// </summary>
        public String ReportFilename
        {
            get
            {
                return model.reportFilename;
            }
            set
            {
                model.reportFilename = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Same write-then-notify pattern as ReportFilename; the value is stored as given, with no
        /// check that the directory exists.
        /// </summary>
        public String ReportDirectory
        {
            get
            {
                return model.reportDirectory;
            }
            set
            {
                model.reportDirectory = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Stored on the model as given; nothing in this class reads the flag.
        /// </summary>
        public bool LoadCustomReport
        {
            get
            {
                return model.loadCustomReport;
            }
            set
            {
                model.loadCustomReport = value;
                NotifyPropertyChanged();
            }
        }
        #region Entry Class

        /// <summary>
        /// One measurement record. Its members fall into plain measurement fields, display strings
        /// written by Complete, tolerance inputs written by SetTolerances, and numeric results
        /// paired with separate unit or symbol strings. No property converts units or checks
        /// ranges; each one only copies to and from the wrapped model entry.
        /// </summary>
        public class Entry : INotifyPropertyChanged2
        {
            /// <summary>
            /// Created in the constructor and never reassigned, so an Entry always refers to the
            /// same model entry for its whole life.
            /// </summary>
            private Balancer.Model.History.Entry model;

            #region Constructors

            /// <summary>
            /// p is passed unchanged to the model entry's constructor, and any meaning it has is
            /// decided there. Each Entry builds its own model entry rather than taking one from the
            /// outer History.
            /// </summary>
            public Entry(int p)
            {
                model = new Balancer.Model.History.Entry(p);
            }

            /// <summary>
            /// Initialised with an empty delegate so the event is never null and
            /// NotifyPropertyChanged can call Invoke without a null check, even before any view
            /// subscribes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = delegate { };

           

            #endregion Constructors

            #region Properties
            /// <summary>
            /// Complete does not set this; callers assign the measurement number themselves.
            /// </summary>
            public int measNumber
            {
                get
                {
                    return model.measNumber;
                }
                set
                {
                    model.measNumber = value;
                    NotifyPropertyChanged();
                }
            }

            /// <summary>
            /// Holds text, not a number: Complete writes values such as "1.24 g" here, with the
            /// unit passed to it, so anything reading this field gets the unit text appended.
            /// </summary>
            public String leftMass
            {
                get
                {
                    return model.leftMass;
                }
                set
                {
                    model.leftMass = value;
                    NotifyPropertyChanged();
                }
            }

            /// <summary>
            /// Complete writes whole degrees followed by the word "degrees"; for example, 123.6
            /// becomes "124 degrees" because F0 rounds to no decimals.
            /// </summary>
            public String leftAngle
            {
                get
                {
                    return model.leftAngle;
                }
                set
                {
                    model.leftAngle = value;
                    NotifyPropertyChanged();
                }
            }

            public String rightMass
            {
                get
                {
                    return model.rightMass;
                }
                set
                {
                    model.rightMass = value;
                    NotifyPropertyChanged();
                }
            }

            /// <summary>
            /// Like leftAngle, this is display text in whole degrees, written by Complete from the
            /// static angle it receives.
            /// </summary>
            public String staticAngle
            {
                get
                {
                    return model.staticAngle;
                }
                set
                {
                    model.staticAngle = value;
                    NotifyPropertyChanged();
                }
            }

            public String staticMass
            {
                get
                {
                    return model.staticMass;
                }
                set
                {
                    model.staticMass = value;
                    NotifyPropertyChanged();
                }
            }

            public String rightAngle
            {
                get
                {
                    return model.rightAngle;
                }
                set
                {
                    model.rightAngle = value;
                    NotifyPropertyChanged();
                }
            }

            /// <summary>
            /// Complete stores the average speed it is given here; maxRPM below is not touched by
            /// Complete.
            /// </summary>
            public int RPM
            {
                get
                {
                    return model.RPM;
                }
                set
                {
                    model.RPM = value;
                    NotifyPropertyChanged();
                }
            }

            /// <summary>
            /// Complete copies its tag argument here unchanged, so an empty or null tag is stored
            /// as it is.
            /// </summary>
            public String measTag
            {
                get
                {
                    return model.measTag;
                }
                set
                {
                    model.measTag = value;
                    NotifyPropertyChanged();
                }
            }

            public int maxRPM
            {
                get
                {
                    return model.maxRPM;
                }
                set
                {
                    model.maxRPM = value;
                    NotifyPropertyChanged();
                }
            }

            #endregion Properties

            /// <summary>
            /// When the argument is omitted, CallerMemberName fills in the calling member's name,
            /// so inside the leftMass setter this raises the event for "leftMass". Passing an empty
            /// name tells WPF bindings that every property may have changed.
            /// </summary>
            public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Built by the model entry from whatever the setters, Complete and SetTolerances have
            /// written so far; nothing is cached on this side.
            /// </summary>
            public NLog.LogEventInfo GetLogEventInfo()
            {
                return model.GetLogEventInfo();
            }

            /// <summary>
            /// Writes every displayed result through the setters, so each of the eight assignments
            /// raises its own PropertyChanged. Masses get two decimals plus the unit, and angles
            /// get none plus " degrees". For example, leftPlaneMass 1.236 with massUnit "g" gives
            /// "1.24 g", and leftPlaneAngle 45.4 gives "45 degrees". ToString follows the current
            /// culture, so the decimal separator can be a comma. measNumber and maxRPM are left as
            /// they were.
            /// </summary>
            internal void Complete(double leftPlaneMass,
                                   double leftPlaneAngle,
                                   double rightPlaneMass,
                                   double rightPlaneAngle,
                                   double staticMass,
                                   double staticAngle,
                                   string massUnit,
                                   int averageRpm,
                                   string tag)
            {
                this.leftMass = leftPlaneMass.ToString("F2") + " " + massUnit;
                this.leftAngle = leftPlaneAngle.ToString("F0") + " degrees";
                this.rightMass = rightPlaneMass.ToString("F2") + " " + massUnit;
                this.rightAngle = rightPlaneAngle.ToString("F0") + " degrees";
                // The parameter staticMass has the same name as the property, so this. is needed
                // to reach the setter; without it the line would assign the parameter and the
                // property would keep its old text. The same holds for staticAngle on the next
                // line.
                this.staticMass = staticMass.ToString("F2") + " " + massUnit;
                this.staticAngle = staticAngle.ToString("F0") + " degrees";
                // RPM stays numeric; unlike the masses and angles, it gets no formatting or unit.
                this.RPM = averageRpm;
                this.measTag = tag;
            }

            /// <summary>
            /// The rotor data the permissible residual unbalances were calculated from, and those
            /// tolerances (in the moment view unit), for the report and CSV; the tolerance masses
            /// follow from them when the correction radii are recorded.
            /// </summary>
            internal void SetTolerances(double rotorMass, ZALTEMEX.Quantities.MassUnit rotorMassUnit, RotorGrades grade, double operationalRpm,
                                        CMPositions cmPosition, double cmOffset, double leftTolerance, double rightTolerance, double staticTolerance)
            {
                // Written straight to the model fields without raising PropertyChanged, because
                // none of these tolerance values has a bound property on this class.
                model.toleranceRotorMass = rotorMass;
                model.toleranceRotorMassUnits = rotorMassUnit;
                model.toleranceRotorGrade = grade;
                model.toleranceRotorOperationalRpm = operationalRpm;
                model.toleranceRotorCmPosition = cmPosition;
                model.toleranceRotorCmOffset = cmOffset;
                // The three tolerance totals stored here are what LPCRadius, RPCRadius and
                // SBRadius divide by their radius when set. A radius set before this call keeps a
                // tolerance mass computed from the earlier totals and is not recomputed by this
                // method.
                model.leftTolerancePlaneUnbalanceTolerance = leftTolerance;
                model.rightTolerancePlaneUnbalanceTolerance = rightTolerance;
                model.staticUnbalanceTolerance = staticTolerance;
            }

            /// <summary>
            /// The magnitude and angle pairs that follow are plain numeric pass-throughs. Magnitude
            /// and angle are stored as separate doubles with no normalisation, so an angle outside
            /// 0 to 360 is kept as given.
            /// </summary>
            public double LMeasuredBitForceMag
            {
                get
                {
                    return model.LMeasuredBitForceMag;
                }
                set
                {
                    model.LMeasuredBitForceMag = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Right-side counterpart of LMeasuredBitForceMag; the two sides are stored
            /// independently and nothing here relates them.
            /// </summary>
            public double RMeasuredBitForceMag
            {
                get
                {
                    return model.RMeasuredBitForceMag;
                }
                set
                {
                    model.RMeasuredBitForceMag = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// The four unit symbols are read-only values taken from the model entry. With no
            /// setter and no change event, a binding shows a new symbol only when it reads the
            /// property again.
            /// </summary>
            public string LengthSymbol { get { return model.LengthSymbol; } }
            public string MassSymbol { get { return model.MassSymbol; } }
            public string MomentSymbol { get { return model.MomentSymbol; } }
            public string AngleSymbol { get { return model.AngleSymbol; } }

            /// <summary>
            /// Angle of the same left-side reading whose size is LMeasuredBitForceMag; changing one
            /// does not change the other.
            /// </summary>
            public double LMeasuredBitForceAng
            {
                get
                {
                    return model.LMeasuredBitForceAng;
                }
                set
                {
                    model.LMeasuredBitForceAng = value;
                    NotifyPropertyChanged();
                }
            }
            public double RMeasuredBitForceAng
            {
                get
                {
                    return model.RMeasuredBitForceAng;
                }
                set
                {
                    model.RMeasuredBitForceAng = value;
                    NotifyPropertyChanged();
                }
            }
            public double LSIPB
            {
                get
                {
                    return model.LSIPB;
                }
                set
                {
                    model.LSIPB = value;
                    NotifyPropertyChanged();
                }
            }
            public double RSIPB
            {
                get
                {
                    return model.RSIPB;
                }
                set
                {
                    model.RSIPB = value;
                    NotifyPropertyChanged();
                }
            }
            public double LAngShiftDegrees
            {
                get
                {
                    return model.LAngShiftDegrees;
                }
                set
                {
                    model.LAngShiftDegrees = value;
                    NotifyPropertyChanged();
                }
            }
            public double RAngShiftDegrees
            {
                get
                {
                    return model.RAngShiftDegrees;
                }
                set
                {
                    model.RAngShiftDegrees = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Magnitude and angle are stored as two separate doubles, as for the measured values
            /// above; no combined vector is kept here.
            /// </summary>
            public double LSMomentSIMag
            {
                get
                {
                    return model.LSMomentSIMag;
                }
                set
                {
                    model.LSMomentSIMag = value;
                    NotifyPropertyChanged();
                }
            }
            public double LSMomentSIAng
            {
                get
                {
                    return model.LSMomentSIAng;
                }
                set
                {
                    model.LSMomentSIAng = value;
                    NotifyPropertyChanged();
                }
            }
            public double RSMomentSIMag
            {
                get
                {
                    return model.RSMomentSIMag;
                }
                set
                {
                    model.RSMomentSIMag = value;
                    NotifyPropertyChanged();
                }
            }
            public double RSMomentSIAng
            {
                get
                {
                    return model.RSMomentSIAng;
                }
                set
                {
                    model.RSMomentSIAng = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// The value and its unit text are separate properties. Setting one neither updates nor
            /// checks the other, so the two are kept consistent only if callers set both.
            /// </summary>
            public double UnBalMomentMag
            {
                get
                {
                    return model.UnBalMomentMag;
                }
                set
                {
                    model.UnBalMomentMag = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Free text stored as given; the read-only MomentSymbol above is a separate model
            /// value and is not synchronised with this one.
            /// </summary>
            public string UnBalMomentMagSymbol
            {
                get
                {
                    return model.UnBalMomentMagSymbol;
                }
                set
                {
                    model.UnBalMomentMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double UnBalMomentAng
            {
                get
                {
                    return model.UnBalMomentAng;
                }
                set
                {
                    model.UnBalMomentAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string UnBalMomentAngSymbol
            {
                get
                {
                    return model.UnBalMomentAngSymbol;
                }
                set
                {
                    model.UnBalMomentAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Setting the radius also recomputes staticToleranceMass as staticUnbalanceTolerance
            /// divided by the radius. For example, a tolerance of 50 and a radius of 10 give 5. The
            /// division is double arithmetic, so a radius of 0 gives infinity, or NaN when the
            /// tolerance is also 0, rather than throwing. Only this property's change is announced;
            /// the tolerance mass raises no event.
            /// </summary>
            public double SBRadius
            {
                get
                {
                    return model.SBRadius;
                }
                set
                {
                    model.SBRadius = value;
                    // SBRadius is read back through the getter, which by this point returns the
                    // value just stored in the model.
                    model.staticToleranceMass = model.staticUnbalanceTolerance / SBRadius;
                    NotifyPropertyChanged();
                }
            }
            public string SBRadiusSymbol
            {
                get
                {
                    return model.SBRadiusSymbol;
                }
                set
                {
                    model.SBRadiusSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Stored as given; setting SBRadius does not recompute this correction mass, only the
            /// tolerance mass.
            /// </summary>
            public double SBMassMag
            {
                get
                {
                    return model.SBMassMag;
                }
                set
                {
                    model.SBMassMag = value;
                    NotifyPropertyChanged();
                }
            }
            public string SBMassMagSymbol
            {
                get
                {
                    return model.SBMassMagSymbol;
                }
                set
                {
                    model.SBMassMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double SBMassAng
            {
                get
                {
                    return model.SBMassAng;
                }
                set
                {
                    model.SBMassAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string SBMassAngSymbol
            {
                get
                {
                    return model.SBMassAngSymbol;
                }
                set
                {
                    model.SBMassAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// The three sensor spacings are stored independently, and nothing here keeps
            /// Sensor1To3Spacing equal to the sum of the other two.
            /// </summary>
            public double Sensor1To2Spacing
            {
                get
                {
                    return model.Sensor1To2Spacing;
                }
                set
                {
                    model.Sensor1To2Spacing = value;
                    NotifyPropertyChanged();
                }
            }
            public double Sensor2To3Spacing
            {
                get
                {
                    return model.Sensor2To3Spacing;
                }
                set
                {
                    model.Sensor2To3Spacing = value;
                    NotifyPropertyChanged();
                }
            }
            public double Sensor1To3Spacing
            {
                get
                {
                    return model.Sensor1To3Spacing;
                }
                set
                {
                    model.Sensor1To3Spacing = value;
                    NotifyPropertyChanged();
                }
            }
            public double LPOffsetFromLS
            {
                get
                {
                    return model.LPOffsetFromLS;
                }
                set
                {
                    model.LPOffsetFromLS = value;
                    NotifyPropertyChanged();
                }
            }
            public double RPOffsetFromRS
            {
                get
                {
                    return model.RPOffsetFromRS;
                }
                set
                {
                    model.RPOffsetFromRS = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Same derivation as SBRadius for the left plane: leftToleranceMass becomes
            /// leftTolerancePlaneUnbalanceTolerance divided by value, for example 30 / 15 = 2. A
            /// zero radius gives infinity or NaN in the same way, and only LPCRadius is announced.
            /// </summary>
            public double LPCRadius
            {
                get
                {
                    return model.LPCRadius;
                }
                set
                {
                    model.LPCRadius = value;
                    // Divides by the incoming value directly rather than reading the property
                    // back, which gives the same number because the model was just assigned.
                    model.leftToleranceMass = model.leftTolerancePlaneUnbalanceTolerance / value;
                    NotifyPropertyChanged();
                }
            }
            public string LPCRadiusSymbol
            {
                get
                {
                    return model.LPCRadiusSymbol;
                }
                set
                {
                    model.LPCRadiusSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// The correction mass is not derived from the radius here; it is stored exactly as the
            /// caller supplies it.
            /// </summary>
            public double LPCMassMag
            {
                get
                {
                    return model.LPCMassMag;
                }
                set
                {
                    model.LPCMassMag = value;
                    NotifyPropertyChanged();
                }
            }
            public string LPCMassMagSymbol
            {
                get
                {
                    return model.LPCMassMagSymbol;
                }
                set
                {
                    model.LPCMassMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double LPCMassAng
            {
                get
                {
                    return model.LPCMassAng;
                }
                set
                {
                    model.LPCMassAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string LPCMassAngSymbol
            {
                get
                {
                    return model.LPCMassAngSymbol;
                }
                set
                {
                    model.LPCMassAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Each moment magnitude, angle and symbol is a separate pass-through, with no unit
            /// conversion between them.
            /// </summary>
            public double LPMomentMag
            {
                get
                {
                    return model.LPMomentMag;
                }
                set
                {
                    model.LPMomentMag = value;
                    NotifyPropertyChanged();
                }
            }
            public string LPMomentMagSymbol
            {
                get
                {
                    return model.LPMomentMagSymbol;
                }
                set
                {
                    model.LPMomentMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double LPMomentAng
            {
                get
                {
                    return model.LPMomentAng;
                }
                set
                {
                    model.LPMomentAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string LPMomentAngSymbol
            {
                get
                {
                    return model.LPMomentAngSymbol;
                }
                set
                {
                    model.LPMomentAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Stored as given; none of the couple values below is derived from this spacing in
            /// this class.
            /// </summary>
            public double CoupleSpacing
            {
                get
                {
                    return model.CoupleSpacing;
                }
                set
                {
                    model.CoupleSpacing = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Unlike LPCRadius, RPCRadius and SBRadius, setting this radius derives no tolerance
            /// mass.
            /// </summary>
            public double CoupleCorrectionRadius
            {
                get
                {
                    return model.CoupleCorrectionRadius;
                }
                set
                {
                    model.CoupleCorrectionRadius = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// The left and right couple magnitudes and angles are set one by one by callers;
            /// nothing here makes the two sides opposite or equal.
            /// </summary>
            public double LeftCoupleMassMagnitude
            {
                get
                {
                    return model.LeftCoupleMassMagnitude;
                }
                set
                {
                    model.LeftCoupleMassMagnitude = value;
                    NotifyPropertyChanged();
                }
            }
            public string LeftCoupleMassMagnitudeSymbol
            {
                get
                {
                    return model.LeftCoupleMassMagnitudeSymbol;
                }
                set
                {
                    model.LeftCoupleMassMagnitudeSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double LeftCoupleMassAngle
            {
                get
                {
                    return model.LeftCoupleMassAngle;
                }
                set
                {
                    model.LeftCoupleMassAngle = value;
                    NotifyPropertyChanged();
                }
            }
            public string LeftCoupleMassAngleSymbol
            {
                get
                {
                    return model.LeftCoupleMassAngleSymbol;
                }
                set
                {
                    model.LeftCoupleMassAngleSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double RightCoupleMassMagnitude
            {
                get
                {
                    return model.RightCoupleMassMagnitude;
                }
                set
                {
                    model.RightCoupleMassMagnitude = value;
                    NotifyPropertyChanged();
                }
            }
            public string RightCoupleMassMagnitudeSymbol
            {
                get
                {
                    return model.RightCoupleMassMagnitudeSymbol;
                }
                set
                {
                    model.RightCoupleMassMagnitudeSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double RightCoupleMassAngle
            {
                get
                {
                    return model.RightCoupleMassAngle;
                }
                set
                {
                    model.RightCoupleMassAngle = value;
                    NotifyPropertyChanged();
                }
            }
            public string RightCoupleMassAngleSymbol
            {
                get
                {
                    return model.RightCoupleMassAngleSymbol;
                }
                set
                {
                    model.RightCoupleMassAngleSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Right-plane counterpart of LPCRadius: rightToleranceMass becomes
            /// rightTolerancePlaneUnbalanceTolerance divided by value, for example 30 / 15 = 2. A
            /// zero radius gives the same infinity or NaN result.
            /// </summary>
            public double RPCRadius
            {
                get
                {
                    return model.RPCRadius;
                }
                set
                {
                    model.RPCRadius = value;
                    model.rightToleranceMass = model.rightTolerancePlaneUnbalanceTolerance / value;
                    NotifyPropertyChanged();
                }
            }
            public string RPCRadiusSymbol
            {
                get
                {
                    return model.RPCRadiusSymbol;
                }
                set
                {
                    model.RPCRadiusSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Stored as given, like LPCMassMag; setting RPCRadius does not touch it.
            /// </summary>
            public double RPCMassMag
            {
                get
                {
                    return model.RPCMassMag;
                }
                set
                {
                    model.RPCMassMag = value;
                    NotifyPropertyChanged();
                }
            }
            public string RPCMassMagSymbol
            {
                get
                {
                    return model.RPCMassMagSymbol;
                }
                set
                {
                    model.RPCMassMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double RPCMassAng
            {
                get
                {
                    return model.RPCMassAng;
                }
                set
                {
                    model.RPCMassAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string RPCMassAngSymbol
            {
                get
                {
                    return model.RPCMassAngSymbol;
                }
                set
                {
                    model.RPCMassAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            /// <summary>
            /// Right-plane moment magnitude, paired with RPMomentAng and the symbol strings below;
            /// each one is set separately.
            /// </summary>
            public double RPMomentMag
            {
                get
                {
                    return model.RPMomentMag;
                }
                set
                {
                    model.RPMomentMag = value;
                    NotifyPropertyChanged();
                }
            }
            public string RPMomentMagSymbol
            {
                get
                {
                    return model.RPMomentMagSymbol;
                }
                set
                {
                    model.RPMomentMagSymbol = value;
                    NotifyPropertyChanged();
                }
            }
            public double RPMomentAng
            {
                get
                {
                    return model.RPMomentAng;
                }
                set
                {
                    model.RPMomentAng = value;
                    NotifyPropertyChanged();
                }
            }
            public string RPMomentAngSymbol
            {
                get
                {
                    return model.RPMomentAngSymbol;
                }
                set
                {
                    model.RPMomentAngSymbol = value;
                    NotifyPropertyChanged();
                }
            }
        }

        #endregion Entry Class

        /// <summary>
        /// A plain List, so adding or removing entries raises no change notification; a bound view
        /// learns of changes only when it reads the list again. It is public and mutable, and
        /// callers add entries directly.
        /// </summary>
        public List<Entry> entries = new List<Entry>();

        /// <summary>
        /// Empty-delegate initialiser for the same reason as in Entry: Invoke never meets a null
        /// event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Takes the model whose report fields the three properties expose; Entry objects do not
        /// draw their data from it.
        /// </summary>
        public History(Balancer.Model.History model)
        {
            this.model = model;
        }

        /// <summary>
        /// Raises the change for the caller's member name, as in Entry, but on the outer History
        /// object.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
