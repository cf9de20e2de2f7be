/*
 * Runs a single-instance request/reply server that answers XML command messages over a ZeroMQ REP
 * socket in place of a data-acquisition controller, generating sensor data from a cosine rather
 * than reading hardware. Main parses the options and creates one Measurement, Encoder, VFD, GPIO
 * and MachineInputs object. It then loops: receive a message, check root tag, API version and
 * direction, dispatch on the Type attribute, and send one reply. The commands share those objects,
 * so values stored by SetDAQConfig, SetVFDOutputs or SetOutputs shape what later Get commands and
 * generated samples return. ShutdownDAQSubsystem ends the loop after its reply.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using ZMQ;
using Chilkat;
using CommandLine;

namespace DAQConsoleServer
{
    class Program
    {
        /// <summary>
        /// Root element name a request must carry, and the name SetResponseMessageHeader gives
        /// every reply; a request with any other root is refused with error 2.
        /// </summary>
        const string CmdTag = "APIMsg";
        /// <summary>
        /// Requests must state exactly this Ver value; any other number is refused with error 3
        /// before the command type is even read.
        /// </summary>
        const int CmdAPIVer = 1;
        const string CmdAPIVerName = "Ver";
        /// <summary>
        /// Attribute names shared by requests and replies: Type names the command and is echoed
        /// back, ResponseType is OK or ERROR on replies only.
        /// </summary>
        const string CommandTagName = "CommandMessage";
        const string CmdTypeAttributeName = "Type";
        const string CmdResponseTypeAttributeName = "ResponseType";
        const string OKResponseType = "OK";
        const string ErrorResponseType = "ERROR";
        /// <summary>
        /// Error replies carry the number and text as child elements of the root, not as
        /// attributes.
        /// </summary>
        const string ErrorNumName = "ErrorNumber";
        const string ErrorMessageName = "ErrorMessage";
        public const string InitDAQSubsystemCmdName = "InitDAQSubsystem";
        public const string ShutdownDAQSubsystemCmdName = "ShutdownDAQSubsystem";
        const string SetDAQConfigCmdName = "SetDAQConfig";
        /// <summary>
        /// The four mode values below are the only ones SetDAQConfig accepts; the stored mode later
        /// decides the RPM source, the samples per revolution, the sample period and whether
        /// amplitude is scaled.
        /// </summary>
        const string MeasurementModeName = "MeasurementMode";
        const string EncoderOnPartNoIndex = "EncoderOnPartNoIndex";
        const string EncoderOnPartWithIndex = "EncoderOnPartWithIndex";
        const string EncoderOnMotorIndexOnPart = "EncoderOnMotorIndexOnPart";
        const string IndexOnlyOnPart = "IndexOnlyOnPart";
        const string EncoderResolutionName = "EncoderResolution";
        /// <summary>
        /// Only Normal and Reversed are accepted as EncoderDirection; anything else is error 8.
        /// </summary>
        const string EncoderDirectionName = "EncoderDirection";
        const string EncoderDirectionNormal = "Normal";
        const string EncoderDirectionReversed = "Reversed";
        const string MinRPMThresholdName = "MinRPMThreshold";
        const string MaxRPMThresholdName = "MaxRPMThreshold";
        /// <summary>
        /// Child name for the revolution count in SetDAQConfig and GetDAQConfig; the common-data
        /// reply reports the same value under NumberOfRevolutions instead.
        /// </summary>
        const string NumberRevolutionsToSampleName = "Revolutions";
        const string SensorsSelectedName = "Sensors";
        /// <summary>
        /// These three pairs are the only Sensors values SetDAQConfig accepts, and they decide
        /// which Sensor attributes appear on samples.
        /// </summary>
        const string SensorsOneAndTwo = "OneAndTwo";
        const string SensorsTwoAndThree = "TwoAndThree";
        const string SensorsOneAndThree = "OneAndThree";
        public const string MeasurementTimeOutName = "MeasurementTimeOut";
        const string GetDAQConfigCmdName = "GetDAQConfig";
        public const string MeasurePositionResolutionCmdName = "MeasurePositionResolution";
        public const string EffectivePositionResolutionName = "PositionResolution";
        const string StartMeasurementCmdName = "StartDataMeasurement";
        const string GetMeasurementStatusCmdName = "GetMeasurementStatus";
        const string MeasurementStatusName = "MeasurementStatus";
        const string MeasurementStatusInProgress = "InProgress";
        const string MeasurementStatusDone = "Complete";
        const string MeasurementPercentDoneName = "PercentDone";
        const string MeasurementStateName = "State";
        /// <summary>
        /// Same text as MeasurementStatusName, so the status element and the result field in data
        /// replies share one element name.
        /// </summary>
        const string MeasurementResultStatusName = "MeasurementStatus";
        const string MeasurementResultStatusOK = "OK";
        const string MeasurementResultStatusAborted = "Aborted";
        const string MeasurementResultStatusTimedOut = "TimedOut";
        const string MeasurementResultStatusRPMBelowMin = "RPMBelowMin";
        const string MeasurementResultStatusRPMAboveMax = "RPMAboveMax";
        public const string MeasurementResultStatusEStopActive = "EStopActive";
        const string MeasurementResultStatusOtherError = "OtherERROR";
        const string AbortMeasurementCmdName = "AbortMeasurement";
        const string GetMeasurementCommonDataCmdName = "GetMeasurementCommonData";
        /// <summary>
        /// Child names for the common-data reply; there MinRPM and MaxRPM hold the ±10 percent
        /// window around StartRPM, not the configured thresholds.
        /// </summary>
        const string StartMeasurementRPMName = "StartRPM";
        const string MinRPMName = "MinRPM";
        const string MaxMeasurementRPMName = "MaxRPM";
        /// <summary>
        /// Same text as MinRPMName, so both refer to one element name.
        /// </summary>
        const string MinMeasurementRPMName = "MinRPM";
        const string SamplePeriodName = "SamplePeriod";
        const string MeasurementRevolutionsName = "NumberOfRevolutions";
        public const string IndexTargetSamplesPerRevName = "IndexTargetSamplesPerRev";
        const string GetMeasurementRevolutionDataCmdName = "GetMeasurementRevolutionData";
        const string MeasurementRevolutionNumberName = "Revolution";
        const string NumberOfSamplesInRevolutionName = "NumberOfSamples";
        const string RevolutionDurationName = "Duration";
        const string FirstSampleLeadInTimeName = "FirstSampleLeadInTime";
        const string LastSampleLeadOutTimeName = "LastSampleLeadOutTime";
        /// <summary>
        /// Each sample is a SampleData element whose content is its 1-based index and whose
        /// attributes carry the values of the selected sensors.
        /// </summary>
        const string SensorDataName = "SampleData";
        const string SampleNumberName = "Sample";
        const string Sensor1Name = "Sensor1";
        const string Sensor2Name = "Sensor2";
        const string Sensor3Name = "Sensor3";
        const string GetSensorSampleCmdName = "GetSensorSampleCmd";
        const string GetEncoderCountCmdName = "GetEncoderCount";
        const string EncoderCountName = "Count";
        const string SetEncoderCountZeroCmdName = "SetEncoderCountZeroCmd";
        const string GetVFDOutputsCmdName = "GetVFDOutputs";
        const string SetVFDOutputsCmdName = "SetVFDOutputs";
        /// <summary>
        /// Whole percent; SetVFDOutputs accepts 0 to 100 inclusive.
        /// </summary>
        const string VFDOutputPercentName = "VFDOutputPercent";
        const string MotorStateName = "MotorState";
        const string MotorStateRun = "Run";
        const string MotorStateStop = "Stop";
        const string MotorDirectionName = "MotorDirection";
        public const string MotorForward = "Forward";
        public const string MotorReverse = "Reverse";
        const string GetInputsCmdName = "GetInputs";
        const string RPMName = "RPM";
        const string EStopName = "EStop";
        public const string EStopActive = "Active";
        public const string EStopInactive = "Inactive";
        const string RPMModeName = "RPMMode";
        public const string RPMModeVFD = "VFD";
        public const string RPMModeManual = "Manual";
        const string Input1Name = "Input1";
        const string Input2Name = "Input2";
        const string Input3Name = "Input3";
        public const string PushButtonName = "PushButton";
        public const string DipSwitch1Name = "DipSwitch1";
        public const string DipSwitch2Name = "DipSwitch2";
        public const string DipSwitch3Name = "DipSwitch3";
        public const string DipSwitch4Name = "DipSwitch4";
        public const string OptoName = "Opto";
        public const string EncoderPhaseAName = "EncoderPhaseA";
        public const string EncoderPhaseBName = "EncoderPhaseB";
        public const string EncoderIndexName = "EncoderIndex";
        /// <summary>
        /// The only two values SetOutputs accepts for each output.
        /// </summary>
        public const int IOActive = 1;
        public const int IOInactive = 0;
        const string GetOutputsCmdName = "GetOutputs";
        const string SetOutputsCmdName = "SetOutputs";
        const string Output1Name = "Output1";
        const string Output2Name = "Output2";
        const string Output3Name = "Output3";
        const string PingControllerCmdName = "PingController";
        const string ResetControllerCmdName = "ResetController";
        const string GetControllerVersionsCmdName = "GetControllerVersions";
        /// <summary>
        /// Child names of the version blocks; Major through Revision are filled from this
        /// executable's file version.
        /// </summary>
        const string FirmwareVersionName = "Firmware";
        const string DriverVersionName = "Driver";
        const string ProcessorVersionName = "Processor";
        const string FWMajor = "Major";
        const string FWMinor = "Minor";
        const string FWBuild = "Build";
        const string FWRevision = "Revision";
        const string FWInfo = "Info";
        const string FWFeatureSet = "FeatureSet";
        const string FWFeatureSetFull = "Full";
        const string FWFeatureSetProBal = "ProBal";
        const string FWCPUID = "CPUID";
        const string LoadControllerFirmwareCmdName = "LoadControllerFirmware";
        /// <summary>
        /// Command type placed on each reply until the request's Type attribute has been read, so
        /// replies for errors 1 to 3 carry this text.
        /// </summary>
        const string UnknownCmdType = "<unknown command name>";
        const string CmdDirectionAttributeName = "Direction";
        /// <summary>
        /// Requests must carry Direction=Request; replies are stamped Response, so a reply fed back
        /// to the server as a request is refused with error 4.
        /// </summary>
        const string RequestMsgType = "Request";
        const string ResponseMsgType = "Response";

        /// <summary>
        /// Starts a reply: sets the XML declaration to UTF-8 and standalone, renames the root to
        /// APIMsg and adds Ver, Type and Direction. Main calls it on a freshly cleared document, so
        /// these attributes are added rather than updated; the caller then appends ResponseType and
        /// later replaces Type with the request's value.
        /// </summary>
        static void SetResponseMessageHeader(Chilkat.Xml response, string cmdType)
        {
            response.Encoding = "utf-8";
            response.Standalone = true;
            response.Tag = CmdTag;
            response.AddAttributeInt(CmdAPIVerName, CmdAPIVer);
            response.AddAttribute(CmdTypeAttributeName, cmdType);
            response.AddAttribute(CmdDirectionAttributeName, ResponseMsgType);
        }
        
        /// <summary>
        /// Turns the current reply into an error: ResponseType, already set to OK at the top of the
        /// loop, is overwritten with ERROR, and the number and text are added as children. The
        /// whole document is serialized from its root, so the caller sends a complete message and
        /// must not add more children afterwards.
        /// </summary>
        static string ErrorResponseMsg(Chilkat.Xml response, int errornum, string errorString)
        {
            response.AddOrUpdateAttribute(CmdResponseTypeAttributeName, ErrorResponseType);
            response.NewChildInt2(ErrorNumName, errornum);
            response.NewChild(ErrorMessageName, errorString);
            return response.GetRoot().GetXml();
        }

        /// <summary>
        /// Runs the whole server and returns either at once, when another instance is found, or
        /// after ShutdownDAQSubsystem has been answered and the socket closed.
        /// </summary>
        static void Main(string[] args)
        {
            // strDir is reused as scratch for any string read from the request, such as mode,
            // sensors, timeout or motor state, not only the direction.
            string strCmd;
            string strDir;
            int intErrNum;
            string strErrMessage;
            string returnString = "";
            double fixedleftValue = 0;
            double fixedrightValue = 0;
            double initialSignalAngle = 0;

            CommandLineOptions options = new CommandLineOptions();
            // The executable's file version is printed now, and the same path is reused for the
            // GetControllerVersions reply.
            string serverExeLocation = System.Reflection.Assembly.GetEntryAssembly().Location;
            string serverExeVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).ProductVersion;
            Console.WriteLine("DAQ Sim server version: {0}", serverExeVersion);
            // Both fixed phase offsets are 0 degrees plus a quarter turn, so the log prints 90.
            // They are subtracted inside each generated sample's cosine, and cos(x minus 90
            // degrees) equals sin(x), so with no other phase terms each channel traces a sine over
            // a revolution.
            fixedleftValue = (0 * Math.PI / 180.0) + (Math.PI/2.0);
            Console.WriteLine("Left data fixed angle = {0} degrees", fixedleftValue * 180.0/Math.PI);
            fixedrightValue = (0 * Math.PI / 180.0) + (Math.PI / 2.0); ;
            Console.WriteLine("Right data fixed angle = {0} degrees", fixedrightValue * 180.0 / Math.PI);
            // One instance of each model lives for the whole run and is shared by all commands;
            // ResetController and LoadControllerFirmware reset the first four, while MachineInputs
            // keeps the values set just below.
            Measurement currentMeasurement = new Measurement();
            Encoder daqEncoder = new Encoder();
            VFD vfd = new VFD();
            GPIO gpio = new GPIO();
            MachineInputs machineInputs = new MachineInputs();
            // These are the EStop and RPMMode values GetInputs reports; no command in the loop
            // changes them.
            machineInputs.EStopInput = EStopInactive;
            machineInputs.VFDModeInput = RPMModeManual;

            // Exits without any message when another process has the same process name, before any
            // socket is opened, so a second copy never competes for the port.
            Process currentProcess = Process.GetCurrentProcess();
            // Query to see if there are any other processes with this name
            if (Process.GetProcessesByName(currentProcess.ProcessName).Any(p => p.Id != currentProcess.Id))
                return; // Kill this one

            // Option names are matched case-sensitively, so --SigRev is recognised and --sigrev is
            // not; unknown arguments count as errors, and help text goes to standard error.
            var parser = new CommandLine.Parser(settings =>
            {
                settings.CaseSensitive = true;
                settings.IgnoreUnknownArguments = false;
                settings.HelpWriter = Console.Error;
            });
            // The incoming args are replaced by Environment.GetCommandLineArgs, whose first
            // element is the program path rather than a user argument.
            args = Environment.GetCommandLineArgs();
            // On a parse failure the server only prints the command line and usage and keeps
            // running with the options object it already holds; on success options is replaced by
            // the parsed instance.
            if (parser.ParseArguments<CommandLineOptions>(args).WithParsed(parsed => options = parsed).Tag != ParserResultType.Parsed)
            {
                Console.WriteLine("Balancer command line argument error: {0}", Environment.CommandLine);
                Console.WriteLine(options.GetUsage());
            }

            Console.WriteLine("Balancer Config options are:");
            Console.WriteLine("     SigBoard rev: {0}", options.SigRev);
            Console.WriteLine("     DAQBoard Rev: {0}", options.DAQRev);
            Console.WriteLine("     Use Polynomials: {0}", options.UsePolys);
            Console.WriteLine("     Verbose: {0}", options.Verbose);

            // The context and socket are disposed, socket first, when the loop ends, which happens
            // only after the shutdown reply has been sent.
            using (Context context = new Context(1))
            {
                // A REP socket must strictly alternate receive and send, so each pass of the loop
                // sends exactly one reply, whether OK or error, before the next Recv.
                using (ZMQ.Socket server = context.Socket(SocketType.REP))
                {
                    server.Bind("tcp://127.0.0.1:55555");
                    // These documents are created once and reused on every pass; response is
                    // cleared at the top of the loop, and content and node are re-pointed at newly
                    // added children of response as replies are built.
                    Chilkat.Xml response = new Chilkat.Xml();
                    Chilkat.Xml content = new Chilkat.Xml();
                    Chilkat.Xml node = new Chilkat.Xml();
                    Chilkat.Xml request = new Chilkat.Xml();
                    Chilkat.Xml request1 = new Chilkat.Xml();
                    Chilkat.Xml node1 = new Chilkat.Xml();
                    Console.WriteLine("starting mesage loop...");
                    // Set only by ShutdownDAQSubsystem; the while condition sees it after that
                    // command's reply has gone out.
                    bool complete = false;
                    while (!complete)
                    {
                        // Each reply starts as an OK message with the placeholder type; later
                        // steps swap in the request's type or overwrite ResponseType with ERROR.
                        response.Clear();
                        SetResponseMessageHeader(response, UnknownCmdType);
                        response.AddAttribute(CmdResponseTypeAttributeName, OKResponseType);
                        // Blocks until the next request arrives; with --v the raw text is echoed
                        // before it is parsed.
                        string strMsg = server.Recv(Encoding.ASCII);
                        if (options.Verbose) Console.WriteLine("rev'd msg:");
                        if (options.Verbose) Console.WriteLine(strMsg);
                        request.Clear();
                        // Checks run in a fixed order: XML parse (error 1), root tag (2), API
                        // version (3), then direction (4). A failure logs, sends its error reply
                        // and restarts the loop without touching any device state.
                        if (!request.LoadXml(strMsg))
                        {
                            intErrNum = 1;
                            strErrMessage = "DAQtestServer could not load request msg XML";
                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                            Console.WriteLine("sending response: " + returnString);
                            server.Send(returnString, Encoding.ASCII);
                            continue;
                        }
                        if (request.Tag != CmdTag)
                        {
                            intErrNum = 2;
                            strErrMessage = "request Tag != APIMsg";
                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                            Console.WriteLine("sending response: " + returnString);
                            server.Send(returnString, Encoding.ASCII);
                            continue;
                        }
                        int apiVersion = request.GetAttrValueInt(CmdAPIVerName);
                        if (apiVersion != CmdAPIVer)
                        {
                            intErrNum = 3;
                            strErrMessage = "APIVer = " + apiVersion + ", but version server understands = " + CmdAPIVer;
                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                            Console.WriteLine("sending response: " + returnString);
                            server.Send(returnString, Encoding.ASCII);
                            continue;
                        }
                        // From here on the reply echoes the request's Type, so a direction error
                        // already names the command while errors 1 to 3 keep the placeholder.
                        strCmd = request.GetAttrValue(CmdTypeAttributeName);
                        response.AddOrUpdateAttribute(CmdTypeAttributeName, strCmd);

                        strDir = request.GetAttrValue(CmdDirectionAttributeName);
                        if (strDir != RequestMsgType)
                        {
                            intErrNum = 4;
                            strErrMessage = "Server rev'd cmd msg w dir != Request; dir = " + strDir;
                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                            Console.WriteLine("sending response: " + returnString);
                            server.Send(returnString, Encoding.ASCII);
                            continue;
                        }
                        Console.WriteLine("processing " + strCmd + " command...");
                        // Cleared before dispatch so the checks inside the cases can tell from a
                        // non-empty value that an error reply has already been built and the rest
                        // of the command must be skipped.
                        returnString = "";
                        // Each case ends with returnString set to either the OK reply from
                        // response.GetXml or an error from ErrorResponseMsg, and the single send
                        // after the switch delivers it.
                        switch (strCmd)
                        {
                            case InitDAQSubsystemCmdName:
                                returnString = response.GetXml();
                                break;
                            // Still answers OK before the loop stops, because the send happens
                            // after the switch and the flag is only tested afterwards.
                            case ShutdownDAQSubsystemCmdName:
                                returnString = response.GetXml();
                                complete = true;
                                break;
                            // Every setting is optional and is stored as soon as it validates, in
                            // the order below. The first invalid one ends the command with its
                            // error, leaving settings earlier in the same request already changed.
                            // A break inside an if leaves the whole command case and skips the
                            // final OK reply.
                            case SetDAQConfigCmdName:
                                //MeasurementMode
                                if (request.HasChildWithTag(MeasurementModeName))
                                {
                                    strDir = request.GetChildContent(MeasurementModeName);
                                    switch (strDir)
                                    {
                                        case EncoderOnPartNoIndex:
                                        case EncoderOnPartWithIndex:
                                        case EncoderOnMotorIndexOnPart:
                                        case IndexOnlyOnPart:
                                            currentMeasurement.DAQMode = strDir;
                                            break;
                                        default:
                                            intErrNum = 6;
                                            strErrMessage = "Unknown MeasurementMode value = " + strDir;
                                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                            break;
                                    }
                                    // The break in the default branch only left the inner switch;
                                    // this one leaves the command case once an error reply exists.
                                    if (returnString != "") break;
                                }
                                //EncoderResolution
                                if (request.HasChildWithTag(EncoderResolutionName))
                                {
                                    // Accepted range is 0 to 720 inclusive. A resolution of 0 is
                                    // stored, and GetInputs then reports RPM as -1 in
                                    // EncoderOnPartNoIndex mode.
                                    int resolution = request.GetChildIntValue(EncoderResolutionName);
                                    if (resolution < 0 || resolution > 720)
                                    {
                                        intErrNum = 7;
                                        strErrMessage = "EncoderResolutionEncoder Resolution otu of range (0-720)";
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    daqEncoder.EncoderResolution = resolution;
                                }
                                //EncoderDirection
                                if (request.HasChildWithTag(EncoderDirectionName))
                                {
                                    strDir = request.GetChildContent(EncoderDirectionName);
                                    switch (strDir)
                                    {
                                        case EncoderDirectionNormal:
                                        case EncoderDirectionReversed:
                                            daqEncoder.EncoderDirection = strDir;
                                            break;
                                        default:
                                            intErrNum = 8;
                                            strErrMessage = "Unknown EncoderDirection value = " + strDir;
                                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                            break;
                                    }
                                    if (returnString != "") break;
                                }
                                //MinRPM
                                if (request.HasChildWithTag(MinRPMThresholdName))
                                {
                                    // Only negative values are refused, so 0 is accepted;
                                    // MaxRPMThreshold below follows the same rule and the two are
                                    // stored separately.
                                    int rpm = request.GetChildIntValue(MinRPMThresholdName);
                                    if (rpm < 0)
                                    {
                                        intErrNum = 9;
                                        strErrMessage = "MinRPMThresholdout of range (<1)";
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    currentMeasurement.MinRPM = rpm;
                                }
                                //Max RPM
                                if (request.HasChildWithTag(MaxRPMThresholdName))
                                {
                                    int rpm = request.GetChildIntValue(MaxRPMThresholdName);
                                    if (rpm < 0)
                                    {
                                        intErrNum = 10;
                                        strErrMessage = "MaxRPMThresholdout of range (<1)";
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    currentMeasurement.MaxRPM = rpm;
                                }
                                //NumberOfRevolutions
                                if (request.HasChildWithTag(NumberRevolutionsToSampleName))
                                {
                                    // Accepted range is 1 to 100 inclusive; the count is echoed by
                                    // GetDAQConfig and GetMeasurementCommonData.
                                    int revs = request.GetChildIntValue(NumberRevolutionsToSampleName);
                                    if (revs < 1 || revs > 100)
                                    {
                                        intErrNum = 11;
                                        strErrMessage = "Revolutionsout of range 1-100";
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    currentMeasurement.MeasurementRevs = revs;
                                }
                                //Sensors selected
                                if (request.HasChildWithTag(SensorsSelectedName))
                                {
                                    // The pair stored here decides which Sensor attributes carry
                                    // the two generated channels and the single-sample values.
                                    strDir = request.GetChildContent(SensorsSelectedName);
                                    switch (strDir)
                                    {
                                        case SensorsOneAndTwo:
                                        case SensorsTwoAndThree:
                                        case SensorsOneAndThree:
                                            currentMeasurement.SensorsSelected = strDir;
                                            break;
                                        default:
                                            intErrNum = 12;
                                            strErrMessage = "Unknown Sensors value = " + strDir;
                                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                            break;
                                    }
                                    if (returnString != "") break;
                                }
                                //IndexTargetSamplesPerRev
                                if (request.HasChildWithTag(IndexTargetSamplesPerRevName))
                                {
                                    // Negative values are refused and 0 is stored; in the
                                    // index-based modes this value becomes both the samples per
                                    // revolution and the divisor of the reported sample period.
                                    int rpmScale = request.GetChildIntValue(IndexTargetSamplesPerRevName);
                                    if (rpmScale < 0)
                                    {
                                        intErrNum = 13;
                                        strErrMessage = "IndexTargetSamplesPerRevout of range (<1)";
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    currentMeasurement.IndexSamplesPerRev = rpmScale;
                                }
                                //MeasurementTimeOut
                                if (request.HasChildWithTag(MeasurementTimeOutName))
                                {
                                    strDir = request.GetChildContent(MeasurementTimeOutName);
                                    // Parsed with the current culture; a non-numeric value is
                                    // refused with an error reply.
                                    double timeOut;
                                    if (!double.TryParse(strDir, out timeOut))
                                    {
                                        intErrNum = 20;
                                        strErrMessage = "Unknown MeasurementTimeOut value = " + strDir;
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    currentMeasurement.MeasurementTimeOut = timeOut;
                                }
                                // Reached only when no setting failed, since each failure leaves
                                // the case early.
                                returnString = response.GetXml();
                                break;
                            // Reports the stored configuration. The timeout is written with the
                            // current culture's ToString, matching how TryParse read it, and
                            // PositionResolution is whatever value the encoder currently holds.
                            case GetDAQConfigCmdName:
                                response.NewChild(MeasurementModeName, currentMeasurement.DAQMode);
                                response.NewChildInt2(EncoderResolutionName, daqEncoder.EncoderResolution);
                                response.NewChild(EncoderDirectionName, daqEncoder.EncoderDirection);
                                response.NewChildInt2(MinRPMThresholdName, currentMeasurement.MinRPM);
                                response.NewChildInt2(MaxRPMThresholdName, currentMeasurement.MaxRPM);
                                response.NewChildInt2(NumberRevolutionsToSampleName, currentMeasurement.MeasurementRevs);
                                response.NewChild(SensorsSelectedName, currentMeasurement.SensorsSelected);
                                response.NewChildInt2(IndexTargetSamplesPerRevName, currentMeasurement.IndexSamplesPerRev);
                                response.NewChild(MeasurementTimeOutName, currentMeasurement.MeasurementTimeOut.ToString());
                                response.NewChild(EffectivePositionResolutionName, daqEncoder.PartEffectiveEncoderResolution.ToString());
                                returnString = response.GetXml();
                                break;
                            // No measurement is made: the effective resolution is set to 900 on
                            // the encoder, where later GetDAQConfig replies also report it, and
                            // that value is returned.
                            case MeasurePositionResolutionCmdName:
                                //not impl'd in server
                                //MeasurementTimeOut
                                if (request.HasChildWithTag(MeasurementTimeOutName))
                                {
                                    strDir = request.GetChildContent(MeasurementTimeOutName);
                                }
                                daqEncoder.PartEffectiveEncoderResolution = 900;
                                response.NewChildInt2(EffectivePositionResolutionName, daqEncoder.PartEffectiveEncoderResolution);
                                returnString = response.GetXml();
                                break;
                            // Start and abort delegate to Measurement and answer OK; no state
                            // check is made here before calling them.
                            case StartMeasurementCmdName:
                                currentMeasurement.StartMeasurement();
                                returnString = response.GetXml();
                                break;
                            case GetMeasurementStatusCmdName:
                                // Whenever no measurement is in progress, including before one was
                                // ever started, the reply says Complete at 100 percent.
                                if (currentMeasurement.InProgress)
                                {
                                    content = response.NewChild(MeasurementStatusName, "");
                                    content.AddAttribute(MeasurementStateName, MeasurementStatusInProgress);
                                    content.AddAttributeInt(MeasurementPercentDoneName, currentMeasurement.GetMeasurementPercent());
                                }
                                else
                                {
                                    content = response.NewChild(MeasurementStatusName, "");
                                    content.AddAttribute(MeasurementStateName, MeasurementStatusDone);
                                    content.AddAttributeInt(MeasurementPercentDoneName, 100);
                                }
                                returnString = response.GetXml();
                                break;
                            case AbortMeasurementCmdName:
                                currentMeasurement.AbortMeasurement();
                                returnString = response.GetXml();
                                break;
                            case GetMeasurementCommonDataCmdName:
                                // In EncoderOnPartWithIndex mode StartRPM is overwritten with the
                                // scaled value and stays that way, so later revolution-data
                                // replies use it for duration, phase and amplitude terms.
                                if (currentMeasurement.DAQMode == EncoderOnPartWithIndex)
                                {
                                    //substitute in scaled start RPM
                                    currentMeasurement.StartRPM = currentMeasurement.RPMScaledStartRPM;
                                }

                                // The start-up window is StartRPM plus or minus 10 percent,
                                // rounded to the nearest integer; StartRPM 600 gives 540 and 660.
                                int MeasurementStarUpMinRPM = Convert.ToInt32(currentMeasurement.StartRPM * 0.9);
                                int MeasurementStarUpMaxRPM = Convert.ToInt32(currentMeasurement.StartRPM * 1.1);
                                response.NewChild(MeasurementResultStatusName, "OK");
                                response.NewChild(SensorsSelectedName, currentMeasurement.SensorsSelected);
                                response.NewChild(MeasurementModeName, currentMeasurement.DAQMode);
                                response.NewChildInt2(EncoderResolutionName, daqEncoder.EncoderResolution);
                                response.NewChildInt2(StartMeasurementRPMName, currentMeasurement.StartRPM);
                                response.NewChildInt2(MinMeasurementRPMName, MeasurementStarUpMinRPM);
                                response.NewChildInt2(MaxMeasurementRPMName, MeasurementStarUpMaxRPM);
                                response.NewChildInt2(MeasurementRevolutionsName, currentMeasurement.MeasurementRevs);
                                // Encoder-driven modes report a zero sample period; index-based
                                // modes report seconds per sample as 60 / StartRPM /
                                // IndexSamplesPerRev, so 600 RPM with 100 samples gives 0.001. In
                                // double arithmetic a zero StartRPM or sample count yields an
                                // infinity string rather than an exception.
                                switch (currentMeasurement.DAQMode)
                                {
                                    case EncoderOnPartNoIndex:
                                    case EncoderOnPartWithIndex:
                                        response.NewChild(SamplePeriodName, 0.0.ToString());
                                        break;
                                    case EncoderOnMotorIndexOnPart:
                                    case IndexOnlyOnPart:
                                        response.NewChild(SamplePeriodName, (60.0 * (1.0 / currentMeasurement.StartRPM) / currentMeasurement.IndexSamplesPerRev).ToString());
                                        break;
                                    default:
                                        Console.WriteLine("Invalid mode detected in GetInputs");
                                        response.NewChild(SamplePeriodName, 0.0.ToString());
                                        break;
                                }
                                returnString = response.GetXml();
                                break;
                            case GetMeasurementRevolutionDataCmdName:
                                // Lead-in and lead-out are always sent as 0, and the duration is
                                // 60 / StartRPM seconds, so 600 RPM gives 0.1. The requested
                                // revolution number is only echoed back; each revolution returns
                                // the same generated data.
                                double FirstSampleLeadInTime = 0;
                                double LastSampleLeadOutTime = 0;
                                double RevolutionDuration = 60.0 / currentMeasurement.StartRPM; ;
                                int numSamples = 0;
                                int RevolutionNumber =0;
                                RevolutionNumber = request.GetChildIntValue(MeasurementRevolutionNumberName);
                                content = response.NewChild(MeasurementRevolutionNumberName, "");
                                content.ContentInt = RevolutionNumber;
                                // Samples per revolution are the encoder resolution for the
                                // encoder modes and for an unknown mode, and IndexSamplesPerRev
                                // for IndexOnlyOnPart; EncoderOnMotorIndexOnPart is answered like
                                // the encoder-on-part modes.
                                switch(currentMeasurement.DAQMode)
                                {
                                    case EncoderOnMotorIndexOnPart:
                                        Console.WriteLine("EncoderOnMotorIndexOnPart not implemented in DAQ server, returning data for EncoderOnPartNoIndex");
                                        numSamples = daqEncoder.EncoderResolution;
                                        content.AddAttributeInt(NumberOfSamplesInRevolutionName, numSamples);
                                        content.AddAttribute(FirstSampleLeadInTimeName, FirstSampleLeadInTime.ToString());
                                        content.AddAttribute(LastSampleLeadOutTimeName, LastSampleLeadOutTime.ToString());
                                        content.AddAttribute(RevolutionDurationName, RevolutionDuration.ToString());
                                        break;
                                    case EncoderOnPartWithIndex:
                                    case EncoderOnPartNoIndex:
                                        numSamples = daqEncoder.EncoderResolution;
                                        content.AddAttributeInt(NumberOfSamplesInRevolutionName, numSamples);
                                        content.AddAttribute(FirstSampleLeadInTimeName, FirstSampleLeadInTime.ToString());
                                        content.AddAttribute(LastSampleLeadOutTimeName, LastSampleLeadOutTime.ToString());
                                        content.AddAttribute(RevolutionDurationName,RevolutionDuration.ToString());
                                         break;
                                    case IndexOnlyOnPart:
                                        numSamples = currentMeasurement.IndexSamplesPerRev;
                                        content.AddAttributeInt(NumberOfSamplesInRevolutionName, numSamples);
                                        content.AddAttribute(FirstSampleLeadInTimeName, FirstSampleLeadInTime.ToString());
                                        content.AddAttribute(LastSampleLeadOutTimeName, LastSampleLeadOutTime.ToString());
                                        content.AddAttribute(RevolutionDurationName, RevolutionDuration.ToString());
                                        break;
                                    default:
                                        Console.WriteLine("invalid mode detected in GetMeasurementData");
                                        numSamples = daqEncoder.EncoderResolution;
                                        content.AddAttributeInt(NumberOfSamplesInRevolutionName, numSamples);
                                        content.AddAttribute(FirstSampleLeadInTimeName, 0.ToString());
                                        content.AddAttribute(LastSampleLeadOutTimeName, 0.ToString());
                                        content.AddAttribute(RevolutionDurationName, RevolutionDuration.ToString());
                                        break;
                                }
                                // One SampleData child per sample, numbered 1 to numSamples in its
                                // content; a count of 0 leaves the Revolution element without
                                // children.
                                int s1 = 0;
                                int s2 = 0;
                                for (int index = 1; index <= numSamples; index++)
                                {
                                    node = content.NewChild(SensorDataName, index.ToString());
                                    //assume that the signal generator is just a little behind
                                    int maxLeftSignalBoardAmplitude;
                                    int maxRightSignalBoardAmplitude;
                                    // Amplitude is 100 counts except in EncoderOnPartWithIndex
                                    // mode, where RPMScaledSinMagnitude supplies a value for each
                                    // side, taking the --usepolys flag.
                                    if (currentMeasurement.DAQMode == EncoderOnPartWithIndex)
                                    {
                                        // Only applies for EncoderOnPartWithIndex
                                        maxLeftSignalBoardAmplitude = currentMeasurement.RPMScaledSinMagnitude(true, options.UsePolys);
                                        maxRightSignalBoardAmplitude = currentMeasurement.RPMScaledSinMagnitude(false, options.UsePolys);
                                    }
                                    else
                                    {
                                        // For normal magnitude mode we don't know RPM, and can't do an IndexScaled measurement
                                        maxLeftSignalBoardAmplitude = 100;
                                        maxRightSignalBoardAmplitude = 100;
                                    }

                                    // Delay is the sum of both board phase shifts at StartRPM for
                                    // the revisions given on the command line; nothing in it
                                    // depends on the sample index.
                                    initialSignalAngle = currentMeasurement.SignalBoardPhaseShift(currentMeasurement.StartRPM, options.SigRev) +
                                        currentMeasurement.DAQBoardPhaseShift(currentMeasurement.StartRPM, options.DAQRev);
                                    // Sample value is 2048 plus amplitude times the cosine of
                                    // 2π(index-1)/numSamples minus all phase terms, truncated
                                    // toward zero, then clamped to 0..4095. With 4 samples,
                                    // amplitude 100 and only the 90-degree fixed offset, indexes 1
                                    // to 4 give 2048, 2148, 2048 and 1948.
                                    s1 = 2048 + (int)(maxLeftSignalBoardAmplitude *
                                        Math.Cos(((double)(index-1)) / (double)numSamples * 2.0 * Math.PI - initialSignalAngle - fixedleftValue - currentMeasurement.LeftPolyPhase(currentMeasurement.StartRPM, options.UsePolys)));
                                    s1 = Math.Max(0, s1);
                                    s1 = Math.Min(4095, s1);
                                    s2 = 2048 + (int)(maxRightSignalBoardAmplitude *
                                        Math.Cos(((double)(index-1)) / (double)numSamples * 2.0 * Math.PI - initialSignalAngle - fixedrightValue - currentMeasurement.RightPolyPhase(currentMeasurement.StartRPM, options.UsePolys)));
                                    s2 = Math.Max(0, s2);
                                    s2 = Math.Min(4095, s2);
                                    // s1 always goes to the lower-numbered sensor of the pair and
                                    // s2 to the higher; a Sensors value matching no case leaves
                                    // the sample without sensor attributes.
                                    switch (currentMeasurement.SensorsSelected)
                                    {
                                        case SensorsOneAndTwo:
                                            node.AddAttributeInt(Sensor1Name, s1);
                                            node.AddAttributeInt(Sensor2Name, s2);
                                            break;
                                        case SensorsTwoAndThree:
                                            node.AddAttributeInt(Sensor2Name, s1);
                                            node.AddAttributeInt(Sensor3Name, s2);
                                            break;
                                        case SensorsOneAndThree:
                                            node.AddAttributeInt(Sensor1Name, s1);
                                            node.AddAttributeInt(Sensor3Name, s2);
                                            break;
                                    }
                               }
                                returnString = response.GetXml();
                                break;
                            case GetSensorSampleCmdName:
                                //super short-cuts just return a (no signal) sample
                                response.NewChild(MeasurementResultStatusName, "OK");
                                response.NewChild(SensorsSelectedName, currentMeasurement.SensorsSelected);
                                content = response.NewChild(SensorDataName, "");
                                // The three values come from Measurement; as with revolution data,
                                // a Sensors value matching no case leaves SampleData without
                                // attributes.
                                switch (currentMeasurement.SensorsSelected)
                                {
                                    case SensorsOneAndTwo:
                                        content.AddAttributeInt(Sensor1Name,currentMeasurement.S1SingleSampleValue);
                                        content.AddAttributeInt(Sensor2Name, currentMeasurement.S2SingleSampleValue);
                                        break;
                                    case SensorsTwoAndThree:
                                        content.AddAttributeInt(Sensor2Name, currentMeasurement.S2SingleSampleValue);
                                        content.AddAttributeInt(Sensor3Name, currentMeasurement.S3SingleSampleValue);
                                        break;
                                    case SensorsOneAndThree:
                                        content.AddAttributeInt(Sensor1Name, currentMeasurement.S1SingleSampleValue);
                                        content.AddAttributeInt(Sensor3Name, currentMeasurement.S3SingleSampleValue);
                                        break;
                                }
                                returnString = response.GetXml();
                                break;
                            // Encoder count and zeroing delegate to Encoder and answer OK;
                            // GetInputs also reports the same count.
                            case GetEncoderCountCmdName:
                                response.NewChildInt2(EncoderCountName, daqEncoder.EncoderCount());
                                returnString = response.GetXml();
                                break;
                            case SetEncoderCountZeroCmdName:
                                daqEncoder.SetEncoderZeroPosition();
                                returnString = response.GetXml();
                                break;
                            // Maps the VFD flags to text: MotorRunning to Run or Stop,
                            // MotorForward to Forward or Reverse, followed by the stored output
                            // percent.
                            case GetVFDOutputsCmdName:
                                if (vfd.MotorRunning)
                                    response.NewChild(MotorStateName, MotorStateRun);
                                else
                                    response.NewChild(MotorStateName, MotorStateStop);

                                if (vfd.MotorForward)
                                    response.NewChild(MotorDirectionName, MotorForward);
                                else
                                    response.NewChild(MotorDirectionName, MotorReverse);

                                response.NewChildInt2(VFDOutputPercentName, vfd.VFDOutoutPercent);
                                returnString = response.GetXml();
                                break;
                            // Same pattern as SetDAQConfig: each child is optional and stored once
                            // valid, and the first failure ends the command with error 14, 15 or
                            // 16 after earlier settings were already stored.
                            case SetVFDOutputsCmdName:
                                if (request.HasChildWithTag(MotorStateName))
                                {
                                    strDir = request.GetChildContent(MotorStateName);
                                    switch (strDir)
                                    {
                                        case MotorStateRun:
                                            vfd.MotorRunning = true;
                                            break;
                                        case MotorStateStop:
                                            vfd.MotorRunning = false;
                                            break;
                                        default:
                                            intErrNum = 14;
                                            strErrMessage = "Unknown MotorState value = " + strDir;
                                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                            break;
                                    }
                                    if (returnString != "") break;
                                }

                                if (request.HasChildWithTag(MotorDirectionName))
                                {
                                    strDir = request.GetChildContent(MotorDirectionName);
                                    switch (strDir)
                                    {
                                        case MotorForward:
                                            vfd.MotorForward = true;
                                            break;
                                        case MotorReverse:
                                            vfd.MotorForward = false;
                                            break;
                                        default:
                                            intErrNum = 15;
                                            strErrMessage = "Unknown MotorDirection value = " + strDir;
                                            returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                            Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                            break;
                                    }
                                    if (returnString != "") break;
                                }

                                // Accepted range is 0 to 100 inclusive.
                                if (request.HasChildWithTag(VFDOutputPercentName))
                                {
                                    int percent = request.GetChildIntValue(VFDOutputPercentName);
                                    if (percent < 0 || percent > 100)
                                    {
                                        intErrNum = 16;
                                        strErrMessage = "Unknown MotorDirection value = " + strDir;
                                        returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                        Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                        break;
                                    }
                                    vfd.VFDOutoutPercent = percent;
                                }
                                returnString = response.GetXml();
                                break;
                            // RPM comes from the encoder in each mode; EncoderOnPartNoIndex and an
                            // unrecognised mode report -1 instead when the encoder resolution is
                            // 0.
                            case GetInputsCmdName:
                                switch (currentMeasurement.DAQMode)
                                {
                                    case EncoderOnPartNoIndex:
                                        if (daqEncoder.EncoderResolution > 0)
                                            response.NewChildInt2(RPMName, daqEncoder.GetRPM());
                                        else
                                            response.NewChildInt2(RPMName, -1);
                                        break;
                                    case EncoderOnPartWithIndex:
                                        response.NewChildInt2(RPMName, daqEncoder.GetRPM());
                                        break;
                                    case EncoderOnMotorIndexOnPart:
                                        response.NewChildInt2(RPMName, daqEncoder.GetRPM());
                                        break;
                                    case IndexOnlyOnPart:
                                        response.NewChildInt2(RPMName, daqEncoder.GetRPM());
                                        break;
                                    default:
                                        Console.WriteLine("invalid mode detected in GetInputs");
                                        if (daqEncoder.EncoderResolution > 0)
                                            response.NewChildInt2(RPMName, daqEncoder.GetRPM());
                                        else
                                            response.NewChildInt2(RPMName, -1);
                                        break;
                                }
                                // The count and the three GPIO inputs come from the shared models,
                                // EStop and RPMMode from machineInputs, and the push button, DIP
                                // switches, opto and encoder phase lines are always reported as 0.
                                response.NewChildInt2(EncoderCountName, daqEncoder.EncoderCount());
                                response.NewChildInt2(Input1Name, gpio.Input1);
                                response.NewChildInt2(Input2Name, gpio.Input2);
                                response.NewChildInt2(Input3Name, gpio.Input3);
                                response.NewChild(EStopName, machineInputs.EStopInput);
                                response.NewChild(RPMModeName, machineInputs.VFDModeInput);
                                //dummy args not suppo
                                response.NewChildInt2(PushButtonName, 0);
                                response.NewChildInt2(DipSwitch1Name, 0);
                                response.NewChildInt2(DipSwitch2Name, 0);
                                response.NewChildInt2(DipSwitch3Name, 0);
                                response.NewChildInt2(DipSwitch4Name, 0);
                                response.NewChildInt2(OptoName, 0);
                                response.NewChildInt2(EncoderPhaseAName, 0);
                                response.NewChildInt2(EncoderPhaseBName, 0);
                                response.NewChildInt2(EncoderIndexName, 0);
                                returnString = response.GetXml();
                                break;
                            case GetOutputsCmdName:
                                response.NewChildInt2(Output1Name, gpio.Output1);
                                response.NewChildInt2(Output2Name, gpio.Output2);
                                response.NewChildInt2(Output3Name, gpio.Output3);
                                returnString = response.GetXml();
                                break;
                            // Unlike the other set commands, all three outputs are read without
                            // checking that the child exists, in order 1 to 3; the first value
                            // other than 0 or 1 ends the command with error 17, 18 or 19, leaving
                            // earlier outputs already written.
                            case SetOutputsCmdName:
                                int val = request.GetChildIntValue(Output1Name);
                                if (val != IOActive && val != IOInactive)
                                {
                                    intErrNum = 17;
                                    strErrMessage = "Output1out of range (0 or 1)";
                                    returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                    Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                    break;
                                }
                                gpio.Output1 = val;
                                val = request.GetChildIntValue(Output2Name);
                                if (val != IOActive && val != IOInactive)
                                {
                                    intErrNum = 18;
                                    strErrMessage = "Output2out of range (0 or 1)";
                                    returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                    Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                    break;
                                }
                                gpio.Output2 = val;
                                val = request.GetChildIntValue(Output3Name);
                                if (val != IOActive && val != IOInactive)
                                {
                                    intErrNum = 19;
                                    strErrMessage = "Output3out of range (0 or 1)";
                                    returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                    Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                    break;
                                }
                                gpio.Output3 = val;
                                returnString = response.GetXml();
                                break;
                            case PingControllerCmdName:
                                returnString = response.GetXml();
                                break;
                            // Resets the VFD, measurement, GPIO and encoder models in that order;
                            // machineInputs keeps its startup values.
                            case ResetControllerCmdName:
                                vfd.Reset();
                                currentMeasurement.Reset();
                                gpio.Reset();
                                daqEncoder.Reset();
                                returnString = response.GetXml();
                                break;
                            // Firmware and Driver both report this executable's file version
                            // parts, so the two blocks always carry the same numbers; Processor
                            // holds only a fixed CPUID string.
                            case GetControllerVersionsCmdName:
                                node = response.NewChild(FirmwareVersionName, "");
                                node.NewChildInt2(FWMajor, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileMajorPart);
                                node.NewChildInt2(FWMinor, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileMinorPart);
                                node.NewChildInt2(FWBuild, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileBuildPart);
                                node.NewChildInt2(FWRevision, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FilePrivatePart);
                                node.NewChild(FWInfo, "SIM SERVER: NO REAL FIRMWARE");
                                node.NewChild(FWFeatureSet, FWFeatureSetFull);

                                node = response.NewChild(DriverVersionName, "");
                                node.NewChildInt2(FWMajor, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileMajorPart);
                                node.NewChildInt2(FWMinor, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileMinorPart);
                                node.NewChildInt2(FWBuild, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FileBuildPart);
                                node.NewChildInt2(FWRevision, System.Diagnostics.FileVersionInfo.GetVersionInfo(serverExeLocation).FilePrivatePart);
                                node.NewChild(FWInfo, "CVI DAQServer: DAQ Sim driver App");

                                node = response.NewChild(ProcessorVersionName, "");
                                node.NewChild(FWCPUID, "This is a simulated CPU ID string");
                                returnString = response.GetXml();
                                break;
                            // Reads nothing from the request and performs the same four resets as
                            // ResetController before answering OK.
                            case LoadControllerFirmwareCmdName:
                                vfd.Reset();
                                currentMeasurement.Reset();
                                gpio.Reset();
                                daqEncoder.Reset();
                                returnString = response.GetXml();
                                break;
                            // An unrecognised Type gets error 5; the reply already echoes that
                            // Type.
                            default:
                                intErrNum = 5;
                                strErrMessage = "Unknown command received: " + strCmd;
                                returnString = ErrorResponseMsg(response, intErrNum, strErrMessage);

                                Console.WriteLine("DAQServer error: " + intErrNum + "=" + strErrMessage);
                                break;
                        }
                        // The reply text is logged only with --v, whereas the early validation
                        // failures log theirs every time.
                        if(options.Verbose) Console.WriteLine("sending response: " + returnString);
                        // The one send for each dispatched command; for ShutdownDAQSubsystem it
                        // happens before the while condition ends the loop.
                        server.Send(returnString, Encoding.ASCII);
                    }
                    Console.WriteLine("Sim server exiting...");
                }
            }
        }
    }
}
