/*
 * Holds one balancing measurement and moves it between memory and disk. LowPassFilter is a 360-tap
 * FIR filter fed one sample at a time through a circular history buffer. MeasurementStore keeps
 * per-revolution raw and filtered RevData copies and Xml response messages, and exports the
 * samples as plain-text files. It also saves and loads a 14-line summary whose values are read
 * from, and written back into, the shared Legacy.Measurement object. Its sensors reference follows
 * App.Current's view model through LoadViewModelEvent. A load ends by creating a new measurement
 * record and recalculating balance results.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Balancer.Legacy;
using Balancer.ViewModel;
using Chilkat;
using NLog;
using PhysicsUnits;
using Utilities;
using System.Timers;
using Microsoft.Win32;

#endregion
namespace Balancer
{
    #region

    #endregion

    /// <summary>
    /// Finite impulse response filter: each output is the sum of the 360 most recent inputs, each
    /// multiplied by one entry of filter_taps, with the newest input paired with tap 0. The tap
    /// table reads the same forwards and backwards, so every frequency is delayed by the same (360
    /// - 1) / 2 = 179.5 samples.
    /// </summary>
    internal class LowPassFilter
    {
#region private

        /// <summary>
        /// Filter length; it sets both the history buffer size and the point where _last_index
        /// wraps.
        /// </summary>
        const Int32 NUM_FILTER_TAPS = 360;

        /// <summary>
        /// Next slot to write, which is also the oldest sample once the buffer has filled; it stays
        /// within 0..359.
        /// </summary>
        private UInt32 _last_index;

        private Double[] _history = new Double[NUM_FILTER_TAPS];

        public static double PhaseShiftRadians = 3.1328660073298216;

        /// <summary>
        /// Indexed by sample age: filter_taps[0] multiplies the newest sample and filter_taps[359]
        /// the oldest. The table is static, so all instances share it.
        /// </summary>
        private static double[] filter_taps = new double[NUM_FILTER_TAPS]
            {-0.031314380195467555, -0.000958593556667907, -0.000973025419355816, -0.000982289545737303, -0.000994341843777797,
             -0.001001390823149449, -0.001011300274449067, -0.001016548802130719, -0.001025028357333462, -0.001029432508277983,
             -0.001037744022962219, -0.001042972083898731, -0.001053317841186889, -0.001062292178093109, -0.001078325268635869,
             -0.001095613295578633, -0.001026985147060233, -0.001059502678557162, -0.001059225324355925, -0.001054231798649483,
             -0.001051800380174502, -0.00104470807461584, -0.001040458112720431, -0.001031757722460756, -0.001026152145759549,
             -0.001016239123802248, -0.001009460172521494, -0.000998031847765667, -0.000988834946262146, -0.000972901435583283,
             -0.000955691706525368, -0.000925736069874786, -0.000926814489624072, -0.000899635559929567, -0.000880723760879967,
             -0.000856729951261234, -0.000835269276909988, -0.000808987082862596, -0.000785226765465868, -0.000756666901027488,
             -0.00073039468657092, -0.000699023883769377, -0.000669303903265903, -0.000633848603989011, -0.000599430874001366,
             -0.000559864962434382, -0.000523906536051479, -0.000490117048443928, -0.000444785084200879, -0.00040277861377646,
             -0.000361159700282967, -0.000314972353098811, -0.000270872358529083, -0.000222057073785465, -0.000175175672811601,
             -0.000123345158521526, -7.31992474046e-05, -1.7903723416597e-05, 3.5634629247081e-05, 9.3817758642888e-05,
             0.000149131948102534, 0.000208226333968262, 0.000265183003471631, 0.000332515927338194, 0.000390546381160348,
             0.000456450170823706, 0.000519613251533449, 0.000587343743641236, 0.000653169069690943, 0.000723568787023121,
             0.000792206263282275, 0.000865335668856441, 0.000936617517212468, 0.001011950648203717, 0.001085071066912788,
             0.001161923066757296, 0.001237259099192083, 0.001317405506486562, 0.001396798980757053, 0.001475620449423887,
             0.001556548636922568, 0.001639756943856423, 0.001721508541294135, 0.00180709823036437, 0.001890902362231075,
             0.001978451605650401, 0.002064067957604946, 0.002153186229496885, 0.002240147711346292, 0.002330556549861917,
             0.002419057398106911, 0.002511484041346032, 0.002601840264991072, 0.002695093514382352, 0.002784573154245192,
             0.002880519173868619, 0.002972158184805226, 0.003067779627771421, 0.003161137170167905, 0.003257462867629016,
             0.003351620576855525, 0.003448506232383564, 0.003543156450239719, 0.003640392524767749, 0.003735576207024569,
             0.003833356926727781, 0.003929061549118897, 0.004026587670823045, 0.004121731515210485, 0.004218916715020799,
             0.004315710630263991, 0.004412326133543799, 0.004508035683102651, 0.004605134741196552, 0.004700034820073661,
             0.00479664916418758, 0.004890895530358697, 0.004986740971173288, 0.005080236131909069, 0.005175310950337034,
             0.005267904487353706, 0.005361741305450796, 0.005452776689308797, 0.005545390179789445, 0.005635627897427629,
             0.005727601379780831, 0.005815432225091996, 0.005905731319484235, 0.005992641081407218, 0.006080679710988735,
             0.006166057951956804, 0.006252087305285019, 0.006335519714356926, 0.00641949131086527, 0.006500858488102158,
             0.006582458329031118, 0.006661399451807736, 0.00674053131707756, 0.00681749273898619, 0.006894320375322578,
             0.006968699051667141, 0.007042114738449391, 0.007114225455345995, 0.007185113972278754, 0.007253912011934011,
             0.007322108200718547, 0.007387678199992177, 0.007452764187673176, 0.007515208364682991, 0.007576999847350687,
             0.007636059775922837, 0.007694473287588505, 0.007750311943372321, 0.007805524860165801, 0.007857679789511327,
             0.007909132785849992, 0.007957469105503705, 0.008005711346789582, 0.00805031453252188, 0.008094387158164029,
             0.00813540047821085, 0.008175279092734664, 0.00821255953001769, 0.008248443101421282, 0.008281712306705252,
             0.008313491713609632, 0.008342860546659149, 0.008370655552945694, 0.008395987014533517, 0.00841933014528837,
             0.00844064521926034, 0.008459756389866752, 0.0084772039288321, 0.008491844344368577, 0.00850480457263202,
             0.008515321142375003, 0.008523907498424781, 0.008530371627424354, 0.00853459063801465, 0.008536677255903673,
             0.008536677255903673, 0.00853459063801465, 0.008530371627424354, 0.008523907498424781, 0.008515321142375003,
             0.00850480457263202, 0.008491844344368577, 0.0084772039288321, 0.008459756389866752, 0.00844064521926034,
             0.00841933014528837, 0.008395987014533517, 0.008370655552945694, 0.008342860546659149, 0.008313491713609632,
             0.008281712306705252, 0.008248443101421282, 0.00821255953001769, 0.008175279092734664, 0.00813540047821085,
             0.008094387158164029, 0.00805031453252188, 0.008005711346789582, 0.007957469105503705, 0.007909132785849992,
             0.007857679789511327, 0.007805524860165801, 0.007750311943372321, 0.007694473287588505, 0.007636059775922837,
             0.007576999847350687, 0.007515208364682991, 0.007452764187673176, 0.007387678199992177, 0.007322108200718547,
             0.007253912011934011, 0.007185113972278754, 0.007114225455345995, 0.007042114738449391, 0.006968699051667141,
             0.006894320375322578, 0.00681749273898619, 0.00674053131707756, 0.006661399451807736, 0.006582458329031118,
             0.006500858488102158, 0.00641949131086527, 0.006335519714356926, 0.006252087305285019, 0.006166057951956804,
             0.006080679710988735, 0.005992641081407218, 0.005905731319484235, 0.005815432225091996, 0.005727601379780831,
             0.005635627897427629, 0.005545390179789445, 0.005452776689308797, 0.005361741305450796, 0.005267904487353706,
             0.005175310950337034, 0.005080236131909069, 0.004986740971173288, 0.004890895530358697, 0.00479664916418758,
             0.004700034820073661, 0.004605134741196552, 0.004508035683102651, 0.004412326133543799, 0.004315710630263991,
             0.004218916715020799, 0.004121731515210485, 0.004026587670823045, 0.003929061549118897, 0.003833356926727781,
             0.003735576207024569, 0.003640392524767749, 0.003543156450239719, 0.003448506232383564, 0.003351620576855525,
             0.003257462867629016, 0.003161137170167905, 0.003067779627771421, 0.002972158184805226, 0.002880519173868619,
             0.002784573154245192, 0.002695093514382352, 0.002601840264991072, 0.002511484041346032, 0.002419057398106911,
             0.002330556549861917, 0.002240147711346292, 0.002153186229496885, 0.002064067957604946, 0.001978451605650401,
             0.001890902362231075, 0.00180709823036437, 0.001721508541294135, 0.001639756943856423, 0.001556548636922568,
             0.001475620449423887, 0.001396798980757053, 0.001317405506486562, 0.001237259099192083, 0.001161923066757296,
             0.001085071066912788, 0.001011950648203717, 0.000936617517212468, 0.000865335668856441, 0.000792206263282275,
             0.000723568787023121, 0.000653169069690943, 0.000587343743641236, 0.000519613251533449, 0.000456450170823706,
             0.000390546381160348, 0.000332515927338194, 0.000265183003471631, 0.000208226333968262, 0.000149131948102534,
             9.3817758642888e-05, 3.5634629247081e-05, -1.7903723416597e-05, -7.31992474046e-05, -0.000123345158521526,
             -0.000175175672811601, -0.000222057073785465, -0.000270872358529083, -0.000314972353098811, -0.000361159700282967,
             -0.00040277861377646, -0.000444785084200879, -0.000490117048443928, -0.000523906536051479, -0.000559864962434382,
             -0.000599430874001366, -0.000633848603989011, -0.000669303903265903, -0.000699023883769377, -0.00073039468657092,
             -0.000756666901027488, -0.000785226765465868, -0.000808987082862596, -0.000835269276909988, -0.000856729951261234,
             -0.000880723760879967, -0.000899635559929567, -0.000926814489624072, -0.000925736069874786, -0.000955691706525368,
             -0.000972901435583283, -0.000988834946262146, -0.000998031847765667, -0.001009460172521494, -0.001016239123802248,
             -0.001026152145759549, -0.001031757722460756, -0.001040458112720431, -0.00104470807461584, -0.001051800380174502,
             -0.001054231798649483, -0.001059225324355925, -0.001059502678557162, -0.001026985147060233, -0.001095613295578633,
             -0.001078325268635869, -0.001062292178093109, -0.001053317841186889, -0.001042972083898731, -0.001037744022962219,
             -0.001029432508277983, -0.001025028357333462, -0.001016548802130719, -0.001011300274449067, -0.001001390823149449,
             -0.000994341843777797, -0.000982289545737303, -0.000973025419355816, -0.000958593556667907, -0.031314380195467555};
#endregion

        public LowPassFilter()
        {
            SampleFilterInit();
        }

        /// <summary>
        /// Clears the history and the write position so a new sample stream sees none of the
        /// previous one. For the next 359 inputs, part of each output is computed from these zeros,
        /// which gives a start-up transient.
        /// </summary>
        public void SampleFilterInit()
        {
            for (Int32 i = 0; i < NUM_FILTER_TAPS; i++)
                _history[i] = 0.0;
            _last_index = 0;
        }

        private void InsertInputValue(Double input)
        {
            // Write, then advance: after a store at index 359 the index becomes 360 and wraps to 0
            // on the next line.
            _history[_last_index++] = input;
            if (_last_index == NUM_FILTER_TAPS)
                _last_index = 0;
        }

        /// <summary>
        /// Walks backward from the newest sample. Example: after writes at 358 and 359, _last_index
        /// is 0, so the first pass wraps index to 359 (newest, tap 0) and the next pass goes to 358
        /// (tap 1). It continues round the ring until all 360 slots have been used once.
        /// </summary>
        private Double GetFilteredValue()
        {
            Double acc = 0; //accumulator for MACs
            UInt32 index;
            Int32 i;
            index = _last_index;
            for (i = 0; i < NUM_FILTER_TAPS; i++)
            {
                // Decrement index and wrap if necessary
                if (index != 0)
                    index = index - 1;
                else
                    index = NUM_FILTER_TAPS - 1;

                // Multiply the history sample by the filter tap and accumulate

                acc = acc + (_history[index]*filter_taps[i]);
            }

            // Return the result
            return acc;
        }

        /// <summary>
        /// Pushes one input and returns the output for it. Call it once per sample, in time order,
        /// because the history keeps the order of the calls. Each call costs 360 multiply-adds.
        /// </summary>
        public Double InsertAndFilterValue(Double input)
        {
            InsertInputValue(input);
            return GetFilteredValue();
        }
    }

    /// <summary>
    /// Per-measurement state sized at construction for a fixed number of revolutions. It holds
    /// sample copies, response messages, sensor offsets, tag, RPM and calibrated moment vectors.
    /// The save and load methods work mainly through MEAS and sensors rather than these fields.
    /// </summary>
    public class MeasurementStore
    {
#region private




        /// <summary>
        /// Written as the first line of every saved summary. LoadMeasurementFromFile rejects any
        /// file whose first line parses to a different number, so older readers turn away files
        /// written with a new value.
        /// </summary>
        private const Int32 _storedMeasurementFileVersion = 1;

        /// <summary>
        /// Subfolder of Provisional.BalancerAppLocation that holds saved summaries and is the load
        /// dialog's starting folder; the DSP text files go to the logs folder instead.
        /// </summary>
        private const String MeasDirName = @"Measurements";

        private String _timeStamp;
        private Xml _commonDataResponse;
        private Int32 _leftSensorOffset;
        private Int32 _rightSensorOffset;
        private String _measurementTag;
        private Double _measurementRPM;
        /// <summary>
        /// Slot i holds revolution i+1. Both arrays have _revolutions slots, which stay null until
        /// StoreUnfilteredMeasData and StoreFilteredMeasData fill them.
        /// </summary>
        private RevData[] _unfilteredMeasData;
        private RevData[] _filteredMeasData;


        /// <summary>
        /// Filled at index rev-1 by StoreRevDataMessage.
        /// </summary>
        private Xml[] _revDataResponseMessages;

        private Int32 _revolutions;

        /// <summary>
        /// Kept on the store only; StoreMeasurementToFile writes the MEAS.MData vectors, not these.
        /// </summary>
        private UnitsVector2D _leftSensorOperatorCalibratedSIMomentVector;
        private UnitsVector2D _rightSensorOperatorCalibratedSIMomentVector;

        /// <summary>
        /// Shared measurement object; the save and load methods read and write its MData, BalCalc,
        /// RPTS, MeasurementTag and SensorsSelected members.
        /// </summary>
        private Legacy.Measurement MEAS;

        /// <summary>
        /// Replaced on each LoadViewModelEvent; LoadMeasurementFromFile writes the loaded sensor
        /// spacing into its spacings table.
        /// </summary>
        private ViewModel.Sensors sensors;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Looked up by name, so the NLog configuration can route it separately from the class
        /// logger.
        /// </summary>
        private static NLog.Logger mLogger = NLog.LogManager.GetLogger("MeasLogger");
#endregion

        /// <summary>
        /// revolutions fixes the lengths of all three per-revolution arrays for the life of the
        /// store. The view model is read once now and again whenever the app raises
        /// LoadViewModelEvent, so sensors follows a replaced view model.
        /// </summary>
        public MeasurementStore(Legacy.Measurement M, Int32 revolutions, Int32 leftOffset, Int32 rightOffset)
        {
            MEAS = M;
            _revolutions = revolutions;
            _unfilteredMeasData = new RevData[revolutions];
            _filteredMeasData = new RevData[revolutions];
            _revDataResponseMessages = new Xml[revolutions];
            _leftSensorOffset = leftOffset;
            _rightSensorOffset = rightOffset;
            LoadViewModel(App.Current.ViewModel);
            App.Current.LoadViewModelEvent += LoadViewModel;
        }

        private void LoadViewModel(object sender, LoadViewModelEventArgs e)
        {
            LoadViewModel(e.viewModel);
        }

        private void LoadViewModel(ViewModelRoot viewModelRoot)
        {
            this.sensors = viewModelRoot.sensors;
        }

        public String MeasurementTimeStamp
        {
            get { return _timeStamp; }
        }

        public Xml CommonDataResponseMessage
        {
            get { return _commonDataResponse; }
            set { _commonDataResponse = value; }
        }

        public Int32 LeftSensorOffset
        {
            get { return _leftSensorOffset; }
            set { _leftSensorOffset = value; }
        }

        public Int32 RightSensorOffset
        {
            get { return _rightSensorOffset; }
            set { _rightSensorOffset = value; }
        }

        public String MeasurementTag
        {
            get { return _measurementTag; }
            set { _measurementTag = value; }
        }

        public Double MeasurementRPM
        {
            get { return _measurementRPM; }
            set { _measurementRPM = value; }
        }

        public UnitsVector2D LeftSensorOperatorCalibratedSIMomentVector
        {
            get { return _leftSensorOperatorCalibratedSIMomentVector; }
            set { _leftSensorOperatorCalibratedSIMomentVector = value; }
        }

        public UnitsVector2D RightSensorOperatorCalibratedSIMomentVector
        {
            get { return _rightSensorOperatorCalibratedSIMomentVector; }
            set { _rightSensorOperatorCalibratedSIMomentVector = value; }
        }

#region Public Methods

        public void SetMeasurementTimeStamp()
        {
            // Round-trip "o" format in UTC, unlike the local-time stamp used in saved file names;
            // only MeasurementTimeStamp reads it back.
            _timeStamp = DateTime.UtcNow.ToString("o");
        }

        /// <summary>
        /// Store measurement data messages from Sensor Processing Unit
        /// </summary>
        /// <param name="rev">Revolution Number (1-based)</param>
        /// <param name="response">Chilkat XML Response</param>
        public void StoreRevDataMessage(int rev, Xml response)
        {
            // rev runs from 1 to _revolutions, and rev 1 goes to slot 0. A rev of 0 or above
            // _revolutions throws IndexOutOfRangeException.
            _revDataResponseMessages[rev - 1] = response;
        }

        /// <summary>
        /// Saves a copy of the unfiltered revolution data (for possible later viewing)
        /// </summary>
        /// <param name="UFMData"></param>
        public void StoreUnfilteredMeasData(RevData[] UFMData)
        {
            // Stores each element's DeepCopy() result rather than the caller's reference. UFMData
            // may be shorter than _revolutions, in which case the trailing slots keep their
            // earlier contents, but a longer array throws on the write.
            for (int i = 0; i < UFMData.Length; i++)
                _unfilteredMeasData[i] = UFMData[i].DeepCopy();
        }

        /// <summary>
        /// Saves a copy of the filtered revolution data (for possible later viewing)
        /// </summary>
        /// <param name="FMData">Array of filtered revolution data</param>
        public void StoreFilteredMeasData(RevData[] FMData)
        {
            // Same copying and length rules as StoreUnfilteredMeasData. Slot 0 is stored, but
            // ExportMeasurementAsDSPTextFIRFiles does not write it out.
            for (int i = 0; i < FMData.Length; i++)
                _filteredMeasData[i] = FMData[i].DeepCopy();
        }

        /// <summary>
        /// Exports measurement (used when saving measurement to disk) as Text FIR files for use by DSP (during recalcs)
        /// </summary>
        /// <param name="timeStamp"></param>
        public void ExportMeasurementAsDSPTextFIRFiles(String timeStamp)
        {
            Int32 i, j;
            String filepath;
            StreamWriter writer;
            Int32 NumSamples;

            logger.Debug("ExportMeasurementAsDSPTextFIRFiles saving DSP FirTExt Files");

            // Files go to the logs folder beside the app, and that folder is not created here. If
            // it is missing, each StreamWriter constructor throws, and that file's catch logs the
            // error and moves on.
            filepath = Provisional.BalancerAppLocation + @"\logs\";

            // generate left unfiltered data file (for FIR)
            NumSamples = 0;
            // Header count shared by both pre-FIR files, summed over every revolution: three
            // revolutions of 120 samples give 360. This loop is outside any try, so a slot that
            // was never filled throws to the caller.
            for (i = 0; i < _revolutions; i++)
                NumSamples += _unfilteredMeasData[i].NumSamples;

            // Each file has its own try, so one failed write does not stop the others, and no
            // write failure reaches the caller.
            try
            {
                // File layout: the sample count on the first line, then one left-channel sample
                // per line in revolution order. The false argument overwrites any existing file of
                // the same name.
                writer = new StreamWriter(filepath + "SavedMeasurement_" + timeStamp + "_LeftPreFIR_Data.txt", false);
                writer.WriteLine( NumSamples.ToString() );

                for (i = 0; i < _revolutions; i++)
                {
                    for (j = 0; j < _unfilteredMeasData[i].NumSamples; j++)
                        writer.WriteLine(_unfilteredMeasData[i].LeftSensorSample[j].ToString());
                }
                writer.Close();
            }
            catch (Exception)
            {
                logger.Error("Exception while writing leftPreFIRFile.");
                logger.Warn("Measurement data Not exported.");
            }

            // generate right unfiltered data file (for FIR)
            try
            {
                // Reuses the left count, so the header matches the body only when each
                // revolution's right array holds NumSamples entries, as the left one does.
                writer = new StreamWriter(filepath + "SavedMeasurement_" + timeStamp + "_RightPreFIR_Data.txt", false);
                writer.WriteLine( NumSamples.ToString());
                for (i = 0; i < _revolutions; i++)
                {
                    for (j = 0; j < _unfilteredMeasData[i].NumSamples; j++)
                        writer.WriteLine(_unfilteredMeasData[i].RightSensorSample[j].ToString());
                }
                writer.Close();
            }
            catch (Exception)
            {
                logger.Error("Exception while writing rightPreFIRFile.");
                logger.Warn("Measurement data Not exported.");
            }

            // generate left filtered data file (from FIR)
            NumSamples = 0;
            // Starts at revolution index 1, so the post-FIR count and both post-FIR files leave
            // out the first stored revolution. With three revolutions of 120 samples the header is
            // 240. The count and the body loops cover the same range, so the header matches the
            // number of lines written.
            for (i = 1; i < _revolutions; i++)
                NumSamples += _filteredMeasData[i].NumSamples;
            try
            {
                writer = new StreamWriter(filepath + "SavedMeasurement_" + timeStamp + "_LeftPostFIR_Data.txt", false);
                writer.WriteLine(NumSamples.ToString());
                for (i = 1; i < _revolutions; i++)
                {
                    for (j = 0; j < _filteredMeasData[i].NumSamples; j++)
                        writer.WriteLine(_filteredMeasData[i].LeftSensorSample[j].ToString());
                }
                writer.Close();
            }
            catch (Exception)
            {
                logger.Error("Exception while writing leftPostFIRFile.");
                logger.Warn("Measurement data Not exported.");
            }

            // generate right filtered data file (from FIR)
            try
            {
                // Same revolution range and header count as the left post-FIR file.
                writer = new StreamWriter(filepath + "SavedMeasurement_" + timeStamp + "_RightPostFIR_Data.txt", false);
                writer.WriteLine(NumSamples.ToString());
                for (i = 1; i < _revolutions; i++)
                {
                    for (j = 0; j < _filteredMeasData[i].NumSamples; j++)
                        writer.WriteLine(_filteredMeasData[i].RightSensorSample[j].ToString());
                }
                writer.Close();
            }
            catch (Exception)
            {
                logger.Error("Exception while writing rightPostFIRFile.");
                logger.Warn("Measurement data Not exported.");
            }
        }

        /// <summary>
        /// Saves measurement data/state to disk as txt file (and data for DSP).
        /// </summary>
        public void StoreMeasurementToFile()
        {
            logger.Debug("StoreMeasurementToFile called");

            String path = System.IO.Path.Combine(Provisional.BalancerAppLocation, MeasDirName);
            String filename;
            // Local time, used both in the summary's file name and as the timeStamp passed to the
            // four DSP files, which ties the five files together.
            String myDateTime = DateTime.Now.ToString("yyyy-MM-dd_hh_mm_ss");

            // Runs before the summary is written and handles its own errors, so the summary is
            // still written when a DSP file fails.
            ExportMeasurementAsDSPTextFIRFiles(myDateTime);

            filename = @"SavedMeasurement_" + myDateTime + ".txt";

            try
            {
                // CreateDirectory does nothing if the Measurements folder already exists.
                Directory.CreateDirectory( path );
                StreamWriter writer = new StreamWriter(
                    System.IO.Path.Combine(path,
                                    filename));
                // The line order here is the file format: version, tag, left magnitude, left
                // angle, right magnitude, right angle, sensor spacing, left plane offset, left
                // correction radius, right plane offset, right correction radius, then min, max
                // and average RPM. LoadMeasurementFromFile reads the same 14 lines in the same
                // order, so the two methods must change together.
                writer.WriteLine(_storedMeasurementFileVersion.ToString());
                writer.WriteLine(MEAS.MeasurementTag.ToString());
                // Numbers are written with the current culture's ToString and read back with the
                // current culture's Convert, so a file parses correctly wherever the number format
                // matches the one it was saved with.
                writer.WriteLine(MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.Magnitude.ToString());
                writer.WriteLine(MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.Angle.ToString());
                writer.WriteLine(MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.Magnitude.ToString());
                writer.WriteLine(MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.Angle.ToString());
                // The spacing comes from SENS.CurrentSensorSetSpacing for the selected sensor set;
                // loading stores it back into sensors.spacings under the same SensorsSelected key.
                writer.WriteLine(MEAS.MData.SENS.CurrentSensorSetSpacing(MEAS.SensorsSelected).ToString());
                writer.WriteLine(MEAS.BalCalc.LeftPlaneOffsetFromLeftSensor.ToString());
                // Radii are written as ModelUnitsValue and read back through new Length(value), so
                // the round trip keeps the value as long as that constructor takes model units.
                writer.WriteLine(MEAS.BalCalc.LeftPlaneCorrectionRadius.ModelUnitsValue.ToString());
                writer.WriteLine(MEAS.BalCalc.RightPlaneOffsetFromRightSensor.ToString());
                writer.WriteLine(MEAS.BalCalc.RightPlaneCorrectionRadius.ModelUnitsValue.ToString());
                writer.WriteLine(MEAS.MData.MinRPM.ToString());
                writer.WriteLine(MEAS.MData.MaxRPM.ToString());
                writer.WriteLine(MEAS.MData.AverageRPM.ToString());
                writer.Close();
            }
            catch (Exception)
            {
                logger.Error("Exception while writing measurement file.");
                logger.Warn("Measurement NOT saved.");
                // Unlike the DSP export, a failed summary write is logged and then rethrown to the
                // caller.
                throw;
            }

            logger.Info("Measurement Saved to disk");
        }

        public void LoadMeasurementFromFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();


            String path = Provisional.BalancerAppLocation;
            path = System.IO.Path.Combine(path, MeasDirName);

            dlg.DefaultExt = ".txt";
            dlg.Filter = "Text documents (.txt)|*.txt";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.ValidateNames = true;
            // Starts in the folder that StoreMeasurementToFile writes to.
            dlg.InitialDirectory = path;
            dlg.Title = "Select Measurement to Load:";

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                String filename = dlg.FileName;
                logger.Debug("Selected Measurement = {0}", filename);

                StreamReader reader;
                try
                {
                    // If the file cannot be opened, the failure is logged and the method returns
                    // before any MEAS value changes.
                    reader = new StreamReader(filename);
                }
                catch (Exception)
                {
                    logger.Error("Exception Error opening saved measurement");
                    logger.Warn("Measurement NOT loaded.");
                    return;
                }
                try
                {
                    // The version is checked before anything is assigned. An empty file gives
                    // null, which Convert.ToInt32 turns into 0, so it is rejected as an unknown
                    // version. A non-numeric line throws FormatException and lands in the catch
                    // below.
                    if (Convert.ToInt32(reader.ReadLine()) != _storedMeasurementFileVersion)
                    {
                        logger.Error("Unknown saved measurement file version");
                        logger.Warn("Measurement NOT loaded.");
                        reader.Close();
                        return;
                    }
                    // Values are applied as they are parsed, so if a later line fails, the catch
                    // returns with the earlier assignments already in place.
                    MEAS.MeasurementTag = reader.ReadLine();
                    // Magnitude comes first, then angle, matching the save order. C# evaluates
                    // arguments left to right, so the two ReadLine calls take the lines in file
                    // order.
                    MEAS.MData.LeftSensorOperatorCalibratedSIMomentVector.SetPolarValue(Convert.ToDouble(reader.ReadLine()),
                                                                                        Convert.ToDouble(reader.ReadLine()));
                    MEAS.MData.RightSensorOperatorCalibratedSIMomentVector.SetPolarValue(Convert.ToDouble(reader.ReadLine()),
                                                                                         Convert.ToDouble(reader.ReadLine()));
                    // Writes into the view model's spacings table rather than into SENS.
                    sensors.spacings[MEAS.SensorsSelected] = Convert.ToDouble(reader.ReadLine());
                    MEAS.BalCalc.LeftPlaneOffsetFromLeftSensor = Convert.ToDouble(reader.ReadLine());
                    MEAS.BalCalc.LeftPlaneCorrectionRadius = new Length(Convert.ToDouble(reader.ReadLine()));
                    MEAS.BalCalc.RightPlaneOffsetFromRightSensor = Convert.ToDouble(reader.ReadLine());
                    MEAS.BalCalc.RightPlaneCorrectionRadius = new Length(Convert.ToDouble(reader.ReadLine()));
                    // MinRPM and MaxRPM are parsed as Int32, so a line holding a fraction makes
                    // Convert.ToInt32 throw and the load stops here.
                    MEAS.MData.MinRPM = Convert.ToInt32(reader.ReadLine());
                    MEAS.MData.MaxRPM = Convert.ToInt32(reader.ReadLine());
                    MEAS.MData.AverageRPM = Convert.ToDouble(reader.ReadLine());
                    // disable sensor calibrate function because loaded sensors may
                    //  have different spacing than current sensors
                    MEAS.MData.SENS.SensorsCalibrated = false;
                    reader.Close();
                }
                catch (Exception)
                {
                    logger.Error("exception error while loading stored measurement");
                    logger.Warn("Measurement NOT loaded.");
                    return;
                }
            }
            logger.Info("Measurement loaded from disk");

            // Runs after the loaded vectors have been set, and before the new record is created
            // and the results are recalculated from the loaded BalCalc values.
            MEAS.MData.LRSensorCalibratedSIMomentVectorsLoaded();
            // The loaded results go to a new record, so the last measurement's history entry keeps
            // its own values.
            MEAS.RPTS.CreateMeasurement();
            MEAS.BalCalc.CalculateMeasurementResults();
        }
#endregion
    }
}
