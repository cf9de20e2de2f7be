using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows;
using Balancer;
using Balancer.Model;
using InputPanels;
using Balancer.ViewModel;
using PhysicsUnits;
using Utilities;

namespace Balancer
{
    public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
    {
        /// <summary>
        /// Bounds for a plane's sector count. With 3 sectors they sit 120° apart; with 360 they sit
        /// 1° apart.
        /// </summary>
        private const int _minNumberOFSectors = 3;
        private const int _maxNumberOFSectors = 360;

        /// <summary>
        /// Each plane has an N and an N+1 sectorized vector. Its Calculate...SectorizedMassVectors
        /// method runs when that plane's sector count changes or mass is added on it.
        /// </summary>
        private UnitsVector2D _leftPlaneProBalSectorizedMassVectorN;

        private UnitsVector2D _rightPlaneProBalSectorizedMassVectorN;

        private UnitsVector2D _staticUnBalanceProBalSectorizedMassVectorN;

        private UnitsVector2D _leftCoupleProBalSectorizedMassVectorN;

        private UnitsVector2D _rightCoupleProBalSectorizedMassVectorN;

        private UnitsVector2D _leftPlaneProBalSectorizedMassVectorNPlus1;

        private UnitsVector2D _rightPlaneProBalSectorizedMassVectorNPlus1;

        private UnitsVector2D _staticUnbalanceProBalSectorizedMassVectorNPlus1;

        private UnitsVector2D _leftCoupleProBalSectorizedMassVectorNPlus1;

        private UnitsVector2D _rightCoupleProBalSectorizedMassVectorNPlus1;

        private Length _minSeparation = new Length();
        private const double _correctionPlaneOffsetDefaultValue = 0.0;
        /// <summary>
        /// Lengths here are in meters, as the 0.508 = 20 in note below shows. So 0.0001 m is 0.1
        /// mm, and 0.0889 m is 88.9 mm.
        /// </summary>
        private const double _minSeparationDefault = 0.0001;
        private const double _correctionPlaneRadiusDefaultValue = 0.0889;
        public const double minCorrectionRadius = 0.001; // 1 mm

        private UnitsVector2D _leftPlaneMassVector;

        private UnitsVector2D _rightPlaneMassVector;

        private UnitsVector2D _leftPlaneMomentVector;

        private UnitsVector2D _rightPlaneMomentVector;

        private UnitsVector2D _staticBalanceMomentVector;

        private UnitsVector2D _leftPlanePredictedUBMomentVector;

        private UnitsVector2D _rightPlanePredictedUBMomentVector;

        private UnitsVector2D _staticBalancePredictedUBMomentVector;

        private UnitsVector2D _leftPlaneOneHoleCorrectionMomentVector;

        private UnitsVector2D _leftPlaneTwoHoleHoleOneCorrectionMomentVector;

        private UnitsVector2D _leftPlaneTwoHoleHoleTwoCorrectionMomentVector;

        private UnitsVector2D _leftPlaneAutoPatternCorrectionMomentVector;

        private UnitsVector2D _leftPlaneUBRotateCorrectionMomentVector;

        private UnitsVector2D _rightPlaneOneHoleCorrectionMomentVector;

        private UnitsVector2D _rightPlaneTwoHoleHoleOneCorrectionMomentVector;

        private UnitsVector2D _rightPlaneTwoHoleHoleTwoCorrectionMomentVector;

        private UnitsVector2D _rightPlaneAutoPatternCorrectionMomentVector;

        private UnitsVector2D _rightPlaneUBRotateCorrectionMomentVector;

        private UnitsVector2D _staticBalanceOneHoleCorrectionMomentVector;

        private UnitsVector2D _staticBalanceTwoHoleHoleOneCorrectionMomentVector;

        private UnitsVector2D _staticBalanceTwoHoleHoleTwoCorrectionMomentVector;

        private UnitsVector2D _staticBalanceAutoPatternCorrectionMomentVector;

        private UnitsVector2D _staticBalanceUBRotateCorrectionMomentVector;

        //Expected couple masses vector: needed to account for phase relationships
        private UnitsVector2D _leftCoupleMassVector;

        /// <summary>
        /// Recalculated together with _leftCoupleMassVector by CalculateCoupledMassVectors,
        /// whichever couple side received the added mass.
        /// </summary>
        private UnitsVector2D _rightCoupleMassVector;

        private double _leftPlaneScalePosition;

        private double _rightPlaneScalePosition;

        private double _leftCouplePlaneScalePosition;

        private double _rightCouplePlaneScalePosition;

        private ViewModel.Units units;

        // These are the legacy hardware interface classes
        
        private Legacy.Part PART;                                  //the current part                                                     
        /// <summary>
        /// These legacy objects are assigned only in the constructor, after the model and view
        /// model have been loaded.
        /// </summary>
        private Legacy.Machine MACHINE;                            //the current machine
        private Legacy.Measurement MEAS;                           //the current measurement
        private Legacy.Sensors SENS;                               //the current sensors
        private LegacyModel MODEL;                                 //the legacy model that owns these objects
        private OperatorCalibration operatorCalibration;        

        private ViewModel.Planes planes;
        private ViewModel.Rotor rotor;
        private ViewModel.Sensors sensors;

        // The new LegacyViewModel allows bindings to the calc properties
        private LegacyViewModel VM;

        //Variables for ISO Lines
        private UnitsVector2D _unbalanceMomentVector;
        private UnitsVector2D _staticUnbalanceMassVector;

        /// <summary>
        /// The same 88.9 mm as the correction plane radius default, kept as separate constants for
        /// static and couple balancing.
        /// </summary>
        private const double _staticBalanceCorrectionRadiusDefaultValue = 0.0889; //Old Balancer radius

        private const double _coupleCorrectionRadiusDefaultValue = 0.0889; //Old Balancer radius

        private const double _coupleSpacingDefaultValue = 0.508; // = 20 in;

        public const double minCoupleSpacing = 0.001; //1mm

        private double _ePerOmega; //part stress calc - e over omega

        private Moment _permissibleResidualUnbalanceTolerance;

        //Variables for Permissible Residual Unbalance
        private Moment _leftTolerancePlaneUnbalanceTolerance;
        private Moment _rightTolerancePlaneUnbalanceTolerance;
        private Legacy.Rotor _leftPlaneRotor;
        private Legacy.Rotor _rightPlaneRotor;
        private Legacy.Rotor _staticBalanceRotor;
        /// <summary>
        /// Both angle defaults are 0.0, so by default the start and end angles coincide.
        /// </summary>
        private const double _rotorStartAngleDefaultValue = 0.0;
        private const double _rotorEndAngleDefaultValue = 0.0;

        //Calculated output angles
        private double _leftPlaneOneHoleHoleOneAngleOutput;

        private double _leftPlaneTwoHoleHoleOneAngleOutput;

        private double _leftPlaneTwoHoleHoleTwoAngleOutput;

        private double _leftPlaneUBRotateAngleOutput;

        private double _rightPlaneOneHoleHoleOneAngleOutput;

        private double _rightPlaneTwoHoleHoleOneAngleOutput;

        private double _rightPlaneTwoHoleHoleTwoAngleOutput;

        private double _rightPlaneUBRotateAngleOutput;

        private double _staticBalanceOneHoleHoleOneAngleOutput;

        private double _staticBalanceTwoHoleHoleOneAngleOutput;

        private double _staticBalanceTwoHoleHoleTwoAngleOutput;

        private double _staticBalanceUBRotateAngleOutput;

        //Calculated one hole hole drill length
        private Length _leftPlaneOneHoleHoleOneDepth = new Length();

        //Calculated slug sizes
        private Length _leftPlaneOneHoleHoleOneSlugCylinderLength = new Length();

        private Length _leftPlaneOneHoleHoleOneSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _leftPlaneOneHoleHoleOneAxialHoleRotorRadius = new Length();

        //Calculated one hole hole drill length
        private Length _rightPlaneOneHoleHoleOneDepth = new Length();

        //Calculated slug sizes
        private Length _rightPlaneOneHoleHoleOneSlugCylinderLength = new Length();

        private Length _rightPlaneOneHoleHoleOneSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _rightPlaneOneHoleHoleOneAxialHoleRotorRadius = new Length();

        //Calculated one hole hole drill lenth
        private Length _staticBalanceOneHoleHoleOneDepth = new Length();

        //Calculated slug sizes
        private Length _staticBalanceOneHoleHoleOneSlugCylinderLength = new Length();

        private Length _staticBalanceOneHoleHoleOneSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _staticBalanceOneHoleHoleOneAxialHoleRotorRadius = new Length();

        //Calculated drill depths
        private Length _leftPlaneUBRotateDepth = new Length();

        //Calculated Slug Sizes
        private Length _leftPlaneUBRotateSlugCylinderLength = new Length();

        private Length _leftPlaneUBRotateSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _leftPlaneUBRotateAxialHoleRotorRadius = new Length();

        //Calculated drill depths
        private Length _rightPlaneUBRotateDepth = new Length();

        //Calculated Slug Sizes
        private Length _rightPlaneUBRotateSlugCylinderLength = new Length();

        private Length _rightPlaneUBRotateSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _rightPlaneUBRotateAxialHoleRotorRadius = new Length();

        //Calculated drill depths
        private Length _staticBalanceUBRotateDepth = new Length();

        //Calculated slug sizes
        private Length _staticBalanceUBRotateSlugCylinderLength = new Length();

        private Length _staticBalanceUBRotateSlugConeLength = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _staticBalanceUBRotateAxialHoleRotorRadius = new Length();

        //Used to calculate position of the correction countersink masses
        private double cmScalePosition = 0.508; //=20 in

        //Couple plane spacing
        private Length _coupleSpacing = new Length();

        //List for the correction hole pattern
        private List<Legacy.DrilledHole> _correctionHolePattern = new List<Legacy.DrilledHole>();

        //List for the left plane one hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _leftPlaneOneHoleCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the right plane one hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _rightPlaneOneHoleCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the static balance one hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _staticBalanceOneHoleCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the left plane two hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _leftPlaneTwoHolesCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the right plane two hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _rightPlaneTwoHolesCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the static balance two hole pattern slot and axial holes
        private List<Legacy.DrilledHole> _staticBalanceTwoHolesCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the left plane auto pattern slot and axial holes
        private List<Legacy.DrilledHole> _leftPlaneAutoPatternCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the right plane auto pattern slot and axial holes
        private List<Legacy.DrilledHole> _rightPlaneAutoPatternCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the static balance auto pattern slot and axial holes
        private List<Legacy.DrilledHole> _staticBalanceAutoPatternCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the left plane UBRotate pattern slot and axial holes
        private List<Legacy.DrilledHole> _leftPlaneUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for the right plane UBRotate pattern slot and axial holes
        private List<Legacy.DrilledHole> _rightPlaneUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>();

        //List for th static balance UBRotate pattern slot and axial holes
        private List<Legacy.DrilledHole> _staticBalanceUBRotateCorrectionHoleList = new List<Legacy.DrilledHole>();

        //Calculated left plane drill length
        private Length _leftPlaneTwoHoleHoleOneDepth = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _leftPlaneTwoHoleHoleOneAxialHoleRotorRadius = new Length();

        private Length _leftPlaneTwoHoleHoleTwoDepth = new Length();

        private Length _leftPlaneTwoHoleHoleTwoAxialHoleRotorRadius = new Length();

        //Calculated right plane drill length
        private Length _rightPlaneTwoHoleHoleOneDepth = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _rightPlaneTwoHoleHoleOneAxialHoleRotorRadius = new Length();

        private Length _rightPlaneTwoHoleHoleTwoDepth = new Length();

        private Length _rightPlaneTwoHoleHoleTwoAxialHoleRotorRadius = new Length();

        //Calculated static balance drill length
        private Length _staticBalanceTwoHoleHoleOneDepth = new Length();

        //Calculated Axial Hole Rotor Radii
        private Length _staticBalanceTwoHoleHoleOneAxialHoleRotorRadius = new Length();

        private Length _staticBalanceTwoHoleHoleTwoDepth = new Length();

        private Length _staticBalanceTwoHoleHoleTwoAxialHoleRotorRadius = new Length();

        //Calculated left plane slug sizes
        private Length _leftPlaneTwoHoleHoleOneSlugCylinderLength = new Length();

        private Length _leftPlaneTwoHoleHoleOneSlugConeLength = new Length();

        private Length _leftPlaneTwoHoleHoleTwoSlugCylinderLength = new Length();

        private Length _leftPlaneTwoHoleHoleTwoSlugConeLength = new Length();

        //Calculated right plane slug sizes
        private Length _rightPlaneTwoHoleHoleOneSlugCylinderLength = new Length();

        private Length _rightPlaneTwoHoleHoleOneSlugConeLength = new Length();

        private Length _rightPlaneTwoHoleHoleTwoSlugCylinderLength = new Length();

        private Length _rightPlaneTwoHoleHoleTwoSlugConeLength = new Length();

        //Calculated static balance slug sizes
        private Length _staticBalanceTwoHoleHoleOneSlugCylinderLength = new Length();

        private Length _staticBalanceTwoHoleHoleOneSlugConeLength = new Length();

        private Length _staticBalanceTwoHoleHoleTwoSlugCylinderLength = new Length();

        private Length _staticBalanceTwoHoleHoleTwoSlugConeLength = new Length();

        // Inputs for the auto pattern
        private int _leftPlaneAutoPatternNumHoles = 0; //left plane number of holes to be drilled in auto pattern
        private int _rightPlaneAutoPatternNumHoles = 0; //right plane number of holes to be drilled in auto pattern
        private int _staticBalanceAutoPatternNumHoles = 0; //static plane number of holes to be drilled in auto pattern
        private double _leftPlaneAutoPatternFirstHoleAngle = 0.0; //left plane angle for the first hole to be drilled in auto pattern
        private double _rightPlaneAutoPatternFirstHoleAngle = 0.0; //right plane angle for the first hole to be drilled in auto pattern
        private double _staticBalanceAutoPatternFirstHoleAngle = 0.0; //static plane angle for the first hole to be drilled in auto pattern
        private double _leftPlaneAutoPatternDeltaAngle = 0.0; //left plane angular spacing between holes drilled in auto pattern
        private double _rightPlaneAutoPatternDeltaAngle = 0.0; //right plane angular spacing between holes drilled in auto pattern
        private double _staticBalanceAutoPatternDeltaAngle = 0.0; //static plane angular spacing between holes drilled in auto pattern
        private double _leftPlaneAutoPatternLastHoleAngle = 0.0; //left plane angle for the last hole to be drilled in auto pattern
        private double _rightPlaneAutoPatternLastHoleAngle = 0.0; //right plane angle for the last hole to be drilled in auto pattern
        private double _staticBalanceAutoPatternLastHoleAngle = 0.0; //static plane angle for the last hole to be drilled in auto pattern
        private Length _leftPlaneAutoPatternHoleDepth = new Length(); //the left plane depth of all holes drilled in the auto pattern (does not include holes holes corresponding to entered residual unbalances)
        private Length _rightPlaneAutoPatternHoleDepth = new Length(); //the right plane depth of all holes drilled in the auto pattern (does not include holes holes corresponding to entered residual unbalances)
        private Length _staticBalanceAutoPatternHoleDepth = new Length(); //the static plane depth of all holes drilled in the auto pattern (does not include holes holes corresponding to entered residual unbalances)
        private Length _leftPlaneAutoPatternAxialHoleRotorRadius = new Length(); //radius from the center of the left plane rotor to the axial holes that are drilled in triangular corrections
        private Length _rightPlaneAutoPatternAxialHoleRotorRadius = new Length(); //radius from the center of the right plane rotor to the axial holes that are drilled in triangular corrections
        private Length _staticBalanceAutoPatternAxialHoleRotorRadius = new Length(); //radius from the center of the static balance plane rotor to the axial holes that are drilled in triangular corrections
        private Length _leftPlaneAutoPatternSlugCylinderLength = new Length(); //cylindrical length of the left plane masses
        private Length _leftPlaneAutoPatternSlugConeLength = new Length(); //conical length of the left plane masses
        private Length _rightPlaneAutoPatternSlugCylinderLength = new Length(); //cylindrical length of the right plane masses
        private Length _rightPlaneAutoPatternSlugConeLength = new Length(); //conical length of the right plane masses
        private Length _staticBalanceAutoPatternSlugCylinderLength = new Length(); //cylindrical length of the static balance masses
        private Length _staticBalanceAutoPatternSlugConeLength = new Length(); //conical length of the static balance masses


        /// <summary>
        /// Order matters here. The self handler is hooked before anything can raise a change.
        /// LoadModel and LoadViewModel run before PART, MACHINE, MEAS, SENS and MODEL are assigned,
        /// so nothing reached from those two calls may use the legacy objects.
        /// </summary>
        public BalanceCalc(Legacy.Part P, Legacy.Machine MACH, Legacy.Measurement M, Legacy.Sensors S, LegacyModel MDL)
        {
            // Listening to our own notifications is how a change to a ...ProBalNumSectors property
            // rebuilds that plane's sectorized vectors; see self_PropertyChanged.
            this.PropertyChanged += this.self_PropertyChanged;
            LoadModel(App.Current.Model);
            // The App events hold a reference to this instance for as long as the App lives. Each
            // later model or view model load re-runs the same setup through these handlers.
            App.Current.LoadModelEvent += LoadModel;
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += LoadViewModel;

            PART = P;
            MACHINE = MACH;
            MEAS = M;
            SENS = S;
            MODEL = MDL;
        }

        /// <summary>
        /// The event overloads forward to the same methods used at construction, so startup and
        /// reload set up the same state.
        /// </summary>
        void LoadModel(object sender, LoadModelEventArgs e)
        {
            LoadModel(e.model);
        }

        void LoadModel(ModelRoot modelRoot)
        {
            // Replaced on every model load, so it refers to the calibration of the model loaded
            // most recently.
            operatorCalibration = modelRoot.sensors.operatorCalibration;
        }

        void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        /// <summary>
        /// Runs once from the constructor and again on every view model load.
        /// </summary>
        void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            // Various objects are in polling mode instead of data binding mode. For those, setup
            // PropertyChangedEventHandlers to work with them when they deliver change notices.

            Messaging.Attach<ViewModel.Units>(ref this.units, viewModelRoot.units, this.units_PropertyChanged);
            Messaging.Attach<ViewModel.Planes>(ref this.planes, viewModelRoot.planes, this.planes_PropertyChanged);
            Messaging.Attach<ViewModel.Sensors>(ref this.sensors, viewModelRoot.sensors, this.sensors_PropertyChanged);
            // The rotor is kept by plain reference with no change handler, unlike units, planes
            // and sensors.
            this.rotor = viewModelRoot.rotor;

            // Many objects use data binding mode. For those, we still need PropertyChangedEventHandlers
            // in order to trigger recalculations.
            this.CalculateEPerOmega(rotor.Grade);

            // planes is the field just filled by Attach, so these subscriptions must come after
            // it. For the data-bound plane objects they are the only trigger for recalculation.
            planes.LeftPlane.PropertyChanged += this.leftPlane_PropertyChanged;
            planes.RightPlane.PropertyChanged += this.rightPlane_PropertyChanged;
            planes.StaticUnbalance.PropertyChanged += this.staticUnbalance_PropertyChanged;
            planes.LeftCouple.PropertyChanged += this.leftCouple_PropertyChanged;
            planes.RightCouple.PropertyChanged += this.rightCouple_PropertyChanged;
        }

        //This function is responsible for:
        // 1- Changing the internal variables of the Sectorized arrays
        private void self_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the five sector-count names do work here. Every other property this class
            // raises falls through untouched.
            switch (e.PropertyName)
            {
                case "LeftPlaneProBalNumSectors":
                    CalculateLeftPlaneProBalSectorizedMassVectors();
                    break;
                case "RightPlaneProBalNumSectors":
                    CalculateRightPlaneProBalSectorizedMassVectors();
                    break;
                case "StaticUnbalanceProBalNumSectors":
                    CalculateStaticUnbalanceSectorizedMassVectors();
                    break;
                case "LeftCoupleProBalNumSectors":
                    CalculateLeftCoupleSectorizedMassVectors();
                    break;
                case "RightCoupleProBalNumSectors":
                    CalculateRightCoupleSectorizedMassVectors();
                    break;
            }
        }

        private void leftPlane_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Plane changes are re-raised under this class's own property names so views bound
                // to BalanceCalc refresh. Only AddMass starts a recalculation.
                case "HolePattern":
                    this.NotifyPropertyChanged(() => this.LeftPlaneCorrectionHolePattern);
                    break;
                case "UnbalanceCorrectionMode":
                    this.NotifyPropertyChanged(() => this.LeftPlaneUBCorrectionMode);
                    break;
                case "OneHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.LeftOneHoleHoleOneInputAngle);
                    break;
                case "TwoHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.LeftTwoHoleHoleOneInputAngle);
                    break;
                case "TwoHoleHoleTwoAngleInput":
                    this.NotifyPropertyChanged(() => this.LeftTwoHoleHoleTwoInputAngle);
                    break;
                // The mass and moment vector is recalculated first and the sectorized vectors
                // second, the same order every AddMass case here keeps.
                case "AddMass":
                    CalculateLeftPlaneMassAndMomentVector();
                    CalculateLeftPlaneProBalSectorizedMassVectors();
                    break;
            }
        }

        private void rightPlane_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HolePattern":
                    this.NotifyPropertyChanged(() => this.RightPlaneCorrectionHolePattern);
                    break;
                case "UnbalanceCorrectionMode":
                    this.NotifyPropertyChanged(() => this.RightPlaneUBCorrectionMode);
                    break;
                case "OneHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.RightOneHoleHoleOneInputAngle);
                    break;
                case "TwoHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.RightTwoHoleHoleOneInputAngle);
                    break;
                case "TwoHoleHoleTwoAngleInput":
                    this.NotifyPropertyChanged(() => this.RightTwoHoleHoleTwoInputAngle);
                    break;
                case "AddMass":
                    CalculateRightPlaneMassAndMomentVector();
                    CalculateRightPlaneProBalSectorizedMassVectors();
                    break;
            }
        }

        private void staticUnbalance_PropertyChanged(object
            sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HolePattern":
                    this.NotifyPropertyChanged(() => this.StaticBalanceCorrectionHolePattern);
                    break;
                case "UnbalanceCorrectionMode":
                    this.NotifyPropertyChanged(() => this.StaticBalanceUBCorrectionMode);
                    break;
                // For the static plane the angle inputs are re-raised under the ...AngleOutput
                // property names, not under input-angle names as the left and right planes do.
                case "OneHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.StaticBalanceOneHoleHoleOneAngleOutput);
                    break;
                case "TwoHoleHoleOneAngleInput":
                    this.NotifyPropertyChanged(() => this.StaticBalanceTwoHoleHoleOneAngleOutput);
                    break;
                case "TwoHoleHoleTwoAngleInput":
                    this.NotifyPropertyChanged(() => this.StaticBalanceTwoHoleHoleTwoAngleOutput);
                    break;
                case "AddMass":
                    CalculateStaticUnbalanceMassVector();
                    CalculateStaticUnbalanceSectorizedMassVectors();
                    break;
            }
        }

        private void leftCouple_PropertyChanged(object
            sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The couple planes react only to AddMass. Hole pattern, mode and angle changes there
            // raise nothing from this class.
            switch (e.PropertyName)
            {
                // An AddMass on either couple plane recalculates both couple mass vectors through
                // one call, but rebuilds only this side's sectorized vectors.
                case "AddMass":
                    CalculateCoupledMassVectors();
                    CalculateLeftCoupleSectorizedMassVectors();
                    break;
            }
        }

        private void rightCouple_PropertyChanged(object
            sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Same rule as the left couple: both couple mass vectors are recalculated, then
                // only the right side's sectorized vectors.
                case "AddMass":
                    CalculateCoupledMassVectors();
                    CalculateRightCoupleSectorizedMassVectors();
                    break;
            }
        }
    }
}
