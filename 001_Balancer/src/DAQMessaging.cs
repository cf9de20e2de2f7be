using System;
using System.Text;
using Chilkat;
using NLog;

namespace Balancer
{
    /// <summary>
    /// The Balancer's side of the DAQ controller protocol (MODEL.DAQM): builds the XML requests,
    /// exchanges them one at a time with the controller over a ZMQ request socket and reads the
    /// replies. A request is &lt;APIMsg Ver="1" Type="command" Direction="Request"&gt; with each
    /// field a child element; the reply carries ResponseType OK or ERROR (with ErrorNumber and
    /// ErrorMessage). Needs no WPF application object.
    /// </summary>
    public class DAQMessaging : IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region wire names (as the DAQ controller spells them)

        public const string CmdTag = "APIMsg";
        public const int CmdAPIVer = 1;
        public const string CmdAPIVerName = "Ver";
        public const string CmdTypeAttributeName = "Type";
        public const string CmdDirectionAttributeName = "Direction";
        public const string RequestMsgType = "Request";
        public const string CmdResponseTypeAttributeName = "ResponseType";
        public const string OKResponseType = "OK";
        public const string ErrorNumName = "ErrorNumber";
        public const string ErrorMessageName = "ErrorMessage";

        public const string InitDAQSubsystemCmdName = "InitDAQSubsystem";
        public const string ShutdownDAQSubsystemCmdName = "ShutdownDAQSubsystem";
        public const string SetDAQConfigCmdName = "SetDAQConfig";
        public const string GetDAQConfigCmdName = "GetDAQConfig";
        public const string MeasurePositionResolutionCmdName = "MeasurePositionResolution";
        public const string StartMeasurementCmdName = "StartDataMeasurement";
        public const string GetMeasurementStatusCmdName = "GetMeasurementStatus";
        public const string AbortMeasurementCmdName = "AbortMeasurement";
        public const string GetMeasurementCommonDataCmdName = "GetMeasurementCommonData";
        public const string GetMeasurementRevolutionDataCmdName = "GetMeasurementRevolutionData";
        public const string GetSensorSampleCmdName = "GetSensorSampleCmd";
        public const string GetEncoderCountCmdName = "GetEncoderCount";
        public const string SetEncoderCountZeroCmdName = "SetEncoderCountZeroCmd";
        public const string GetVFDOutputsCmdName = "GetVFDOutputs";
        public const string SetVFDOutputsCmdName = "SetVFDOutputs";
        public const string GetInputsCmdName = "GetInputs";
        public const string GetOutputsCmdName = "GetOutputs";
        public const string SetOutputsCmdName = "SetOutputs";
        public const string PingControllerCmdName = "PingController";
        public const string ResetControllerCmdName = "ResetController";
        public const string GetControllerVersionsCmdName = "GetControllerVersions";
        public const string LoadControllerFirmwareCmdName = "LoadControllerFirmware";

        public const string MeasurementModeName = "MeasurementMode";
        public const string EncoderResolutionName = "EncoderResolution";
        public const string EncoderDirectionName = "EncoderDirection";
        public const string MinRPMThresholdName = "MinRPMThreshold";
        public const string MaxRPMThresholdName = "MaxRPMThreshold";
        public const string RevolutionsName = "Revolutions";
        public const string SensorsName = "Sensors";
        public const string IndexTargetSamplesPerRevName = "IndexTargetSamplesPerRev";
        public const string MeasurementTimeOutName = "MeasurementTimeOut";
        public const string PositionResolutionName = "PositionResolution";
        public const string MeasurementStatusName = "MeasurementStatus";
        public const string MeasurementStateName = "State";
        public const string MeasurementStatusInProgress = "InProgress";
        public const string MeasurementPercentDoneName = "PercentDone";
        public const string MeasurementResultStatusOK = "OK";
        public const string StartRPMName = "StartRPM";
        public const string MinRPMName = "MinRPM";
        public const string MaxRPMName = "MaxRPM";
        public const string SamplePeriodName = "SamplePeriod";
        public const string NumberOfRevolutionsName = "NumberOfRevolutions";
        public const string RevolutionName = "Revolution";
        public const string NumberOfSamplesName = "NumberOfSamples";
        public const string DurationName = "Duration";
        public const string FirstSampleLeadInTimeName = "FirstSampleLeadInTime";
        public const string LastSampleLeadOutTimeName = "LastSampleLeadOutTime";
        public const string SampleDataName = "SampleData";
        public const string CountName = "Count";
        public const string MotorStateName = "MotorState";
        public const string MotorStateRun = "Run";
        public const string MotorStateStop = "Stop";
        public const string MotorDirectionName = "MotorDirection";
        public const string MotorForward = "Forward";
        public const string MotorReverse = "Reverse";
        public const string VFDOutputPercentName = "VFDOutputPercent";
        public const string RPMName = "RPM";
        public const string EStopName = "EStop";
        public const string EStopActive = "Active";
        public const string RPMModeName = "RPMMode";
        public const string RPMModeVFD = "VFD";
        public const string OptoName = "Opto";
        public const string FirmwareVersionName = "Firmware";
        public const string DriverVersionName = "Driver";
        public const string ProcessorVersionName = "Processor";
        public const string RevisionName = "Revision";
        public const string CPUIDName = "CPUID";

        #endregion

        private readonly string endpoint;
        private readonly object exchangeLock = new object();
        private ZMQ.Context context;
        private ZMQ.Socket socket;

        /// <summary>
        /// Talks to the controller at endpoint (e.g. tcp://127.0.0.1:55555); the socket connects
        /// at the first exchange.
        /// </summary>
        public DAQMessaging(string endpoint)
        {
            this.endpoint = endpoint;
            ReplyTimeoutMs = 5000;
        }

        /// <summary>
        /// How long an exchange waits for the reply.
        /// </summary>
        public int ReplyTimeoutMs { get; set; }

        /// <summary>
        /// Number of the last ERROR reply; 0 after a reply that was OK, -1 when no reply came.
        /// </summary>
        public int LastErrorNumber { get; private set; }

        /// <summary>
        /// Message of the last ERROR reply, or why there was no reply; null after an OK reply.
        /// </summary>
        public string LastErrorMessage { get; private set; }

        #region requests

        /// <summary>
        /// A request of the command with no fields yet.
        /// </summary>
        public Xml Request(string command)
        {
            Xml request = new Xml();
            request.Encoding = "utf-8";
            request.Standalone = true;
            request.Tag = CmdTag;
            request.AddAttributeInt(CmdAPIVerName, CmdAPIVer);
            request.AddAttribute(CmdTypeAttributeName, command);
            request.AddAttribute(CmdDirectionAttributeName, RequestMsgType);
            return request;
        }

        /// <summary>
        /// SetDAQConfig with a field for each value given; a null value is not sent and the
        /// controller keeps its setting.
        /// </summary>
        public Xml SetDAQConfigRequest(MeasurementModes? mode, int? encoderResolution, EncoderDirections? encoderDirection,
            int? minRPMThreshold, int? maxRPMThreshold, int? revolutions, SensorSets? sensors, int? indexTargetSamplesPerRev, double? timeout)
        {
            Xml request = Request(SetDAQConfigCmdName);
            if (mode.HasValue) request.NewChild(MeasurementModeName, mode.Value.ToString());
            if (encoderResolution.HasValue) request.NewChildInt2(EncoderResolutionName, encoderResolution.Value);
            if (encoderDirection.HasValue) request.NewChild(EncoderDirectionName, encoderDirection.Value.ToString());
            if (minRPMThreshold.HasValue) request.NewChildInt2(MinRPMThresholdName, minRPMThreshold.Value);
            if (maxRPMThreshold.HasValue) request.NewChildInt2(MaxRPMThresholdName, maxRPMThreshold.Value);
            if (revolutions.HasValue) request.NewChildInt2(RevolutionsName, revolutions.Value);
            if (sensors.HasValue) request.NewChild(SensorsName, SensorsWireName(sensors.Value));
            if (indexTargetSamplesPerRev.HasValue) request.NewChildInt2(IndexTargetSamplesPerRevName, indexTargetSamplesPerRev.Value);
            if (timeout.HasValue) request.NewChild(MeasurementTimeOutName, timeout.Value.ToString());
            return request;
        }

        /// <summary>
        /// MeasurePositionResolution, bounded by the measurement timeout in seconds.
        /// </summary>
        public Xml MeasurePositionResolutionRequest(double timeout)
        {
            Xml request = Request(MeasurePositionResolutionCmdName);
            request.NewChild(MeasurementTimeOutName, timeout.ToString());
            return request;
        }

        /// <summary>
        /// GetMeasurementRevolutionData of revolution rev (1-based).
        /// </summary>
        public Xml RevolutionDataRequest(int rev)
        {
            Xml request = Request(GetMeasurementRevolutionDataCmdName);
            request.NewChildInt2(RevolutionName, rev);
            return request;
        }

        /// <summary>
        /// SetVFDOutputs with a field for each value given.
        /// </summary>
        public Xml SetVFDOutputsRequest(bool? motorRun, bool? motorForward, int? percent)
        {
            Xml request = Request(SetVFDOutputsCmdName);
            if (motorRun.HasValue) request.NewChild(MotorStateName, motorRun.Value ? MotorStateRun : MotorStateStop);
            if (motorForward.HasValue) request.NewChild(MotorDirectionName, motorForward.Value ? MotorForward : MotorReverse);
            if (percent.HasValue) request.NewChildInt2(VFDOutputPercentName, percent.Value);
            return request;
        }

        /// <summary>
        /// SetOutputs; each output 1 (active) or 0.
        /// </summary>
        public Xml SetOutputsRequest(int output1, int output2, int output3)
        {
            Xml request = Request(SetOutputsCmdName);
            request.NewChildInt2("Output1", output1);
            request.NewChildInt2("Output2", output2);
            request.NewChildInt2("Output3", output3);
            return request;
        }

        /// <summary>
        /// The text of one request of every command, with sample values, for the DAQ test page.
        /// </summary>
        public string MakeXMLCmdSamples()
        {
            Xml[] samples = new Xml[]
            {
                Request(InitDAQSubsystemCmdName),
                SetDAQConfigRequest(MeasurementModes.EncoderOnPartNoIndex, 360, EncoderDirections.Normal, 750, 1400, 4, SensorSets.SensorsOneAndTwo, 4, 15),
                Request(GetDAQConfigCmdName),
                MeasurePositionResolutionRequest(15),
                Request(StartMeasurementCmdName),
                Request(GetMeasurementStatusCmdName),
                Request(AbortMeasurementCmdName),
                Request(GetMeasurementCommonDataCmdName),
                RevolutionDataRequest(1),
                Request(GetSensorSampleCmdName),
                Request(GetEncoderCountCmdName),
                Request(SetEncoderCountZeroCmdName),
                Request(GetVFDOutputsCmdName),
                SetVFDOutputsRequest(true, true, 50),
                Request(GetInputsCmdName),
                Request(GetOutputsCmdName),
                SetOutputsRequest(1, 0, 1),
                Request(PingControllerCmdName),
                Request(ResetControllerCmdName),
                Request(GetControllerVersionsCmdName),
                Request(LoadControllerFirmwareCmdName),
                Request(ShutdownDAQSubsystemCmdName)
            };
            StringBuilder text = new StringBuilder();
            foreach (Xml sample in samples)
                text.AppendLine(sample.GetXml());
            return text.ToString();
        }

        #endregion

        #region exchange

        /// <summary>
        /// Sends the request and waits for its reply. Returns the reply when it is OK; an ERROR
        /// reply, no reply within ReplyTimeoutMs or an unreadable one is logged, kept in
        /// LastErrorNumber and LastErrorMessage, and gives null.
        /// </summary>
        public Xml Exchange(Xml request)
        {
            string command = request.GetAttrValue(CmdTypeAttributeName);
            string replyText;
            lock (exchangeLock)
            {
                if (socket == null)
                {
                    context = new ZMQ.Context(1);
                    socket = context.Socket(ZMQ.SocketType.REQ);
                    socket.Connect(endpoint);
                }
                logger.Trace("DAQ request: {0}", request.GetXml());
                socket.Send(request.GetXml(), Encoding.ASCII);
                replyText = socket.Recv(Encoding.ASCII, ReplyTimeoutMs);
                if (replyText == null)
                {
                    // A request socket that got no reply cannot send again, so the next exchange
                    // starts on a new one.
                    Close();
                    return Failed(command, -1, "no reply from the DAQ controller at " + endpoint + " within " + ReplyTimeoutMs + " ms");
                }
            }
            logger.Trace("DAQ reply: {0}", replyText);

            Xml reply = new Xml();
            if (!reply.LoadXml(replyText))
                return Failed(command, -1, "unreadable reply: " + replyText);
            if (reply.GetAttrValue(CmdResponseTypeAttributeName) != OKResponseType)
                return Failed(command, reply.GetChildIntValue(ErrorNumName), reply.GetChildContent(ErrorMessageName));

            LastErrorNumber = 0;
            LastErrorMessage = null;
            return reply;
        }

        /// <summary>
        /// Exchanges a request of the command with no fields.
        /// </summary>
        public Xml Exchange(string command)
        {
            return Exchange(Request(command));
        }

        private Xml Failed(string command, int number, string message)
        {
            LastErrorNumber = number;
            LastErrorMessage = message;
            logger.Error("DAQ {0} failed: ERROR {1}: {2}", command, number, message);
            return null;
        }

        private void Close()
        {
            if (context != null)
                context.Dispose();
            context = null;
            socket = null;
        }

        public void Dispose()
        {
            lock (exchangeLock)
            {
                Close();
            }
        }

        #endregion

        #region replies

        /// <summary>
        /// The controller's name of a sensor pair: SensorsOneAndTwo is OneAndTwo.
        /// </summary>
        public static string SensorsWireName(SensorSets sensors)
        {
            return sensors.ToString().Substring("Sensors".Length);
        }

        /// <summary>
        /// The sensor pair of the controller's name.
        /// </summary>
        public static SensorSets SensorsFromWireName(string name)
        {
            return (SensorSets)Enum.Parse(typeof(SensorSets), "Sensors" + name);
        }

        /// <summary>
        /// The controller's attribute names of the pair's first (left) and second (right) sensor.
        /// </summary>
        public static string[] SensorAttributeNames(SensorSets sensors)
        {
            switch (sensors)
            {
                case SensorSets.SensorsTwoAndThree: return new string[] { "Sensor2", "Sensor3" };
                case SensorSets.SensorsOneAndThree: return new string[] { "Sensor1", "Sensor3" };
                default: return new string[] { "Sensor1", "Sensor2" };
            }
        }

        /// <summary>
        /// True for an input or output the controller reports as 1.
        /// </summary>
        public static bool Active(Xml reply, string tag)
        {
            return reply.GetChildIntValue(tag) == 1;
        }

        /// <summary>
        /// A decimal field of the reply (the controller writes them in the current culture).
        /// </summary>
        public static double ParseDouble(string text)
        {
            return Convert.ToDouble(text);
        }

        /// <summary>
        /// Reads a GetMeasurementRevolutionData reply into a RevData of the parent measurement:
        /// sample count, lead-in, lead-out and duration; the raw readings of the pair's first
        /// (left) and second (right) sensor come out in sample order.
        /// </summary>
        public static RevData ParseRevolutionData(Xml reply, SensorSets sensors, MeasurementData parent, out int[] leftSamples, out int[] rightSamples)
        {
            Xml revolution = reply.GetChildWithTag(RevolutionName);
            RevData revData = new RevData(revolution.GetAttrValueInt(NumberOfSamplesName), parent);
            revData.LeadInTime = ParseDouble(revolution.GetAttrValue(FirstSampleLeadInTimeName));
            revData.LeadOutTime = ParseDouble(revolution.GetAttrValue(LastSampleLeadOutTimeName));
            revData.Duration = ParseDouble(revolution.GetAttrValue(DurationName));

            string[] names = SensorAttributeNames(sensors);
            leftSamples = new int[revData.NumSamples];
            rightSamples = new int[revData.NumSamples];
            for (int i = 0; i < revData.NumSamples; i++)
            {
                Xml sample = revolution.GetChild(i);
                leftSamples[i] = sample.GetAttrValueInt(names[0]);
                rightSamples[i] = sample.GetAttrValueInt(names[1]);
            }
            return revData;
        }

        #endregion
    }
}
