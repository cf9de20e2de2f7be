using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;
using Chilkat;

namespace Balancer
{
    /// <summary>
    /// The DAQ commands: each sends its request through DAQM, and on an OK reply puts the reply's
    /// values into the sub-objects and returns true; an ERROR reply or none is logged by DAQM and
    /// gives false. Also input polling and the measurement flow.
    /// </summary>
    public partial class LegacyModel
    {
        /// <summary>
        /// Period of the input polling (GetInputs).
        /// </summary>
        public const int DAQPollPeriodMs = 100;

        /// <summary>
        /// Period of the measurement status polling while a measurement runs.
        /// </summary>
        public const int MeasurementStatusPollMs = 100;

        private DispatcherTimer pollTimer;

        /// <summary>
        /// The measurement whose data are being fetched; becomes MEAS.MData once all revolutions
        /// are in.
        /// </summary>
        private MeasurementData fetchedMData;

        /// <summary>
        /// The revolutions the DAQ's common data say it measured; so many are fetched.
        /// </summary>
        private int fetchedRevolutions;

        #region model commands

        /// <summary>
        /// Sends the configuration values given (null: not sent) to an initialized DAQ; throws when
        /// the DAQ refuses them or does not answer, so the caller can keep its old value.
        /// </summary>
        public void ModelCommandSetDAQConfig(MeasurementModes? mode, int? encoderResolution, EncoderDirections? encoderDirection,
            int? minRPMThreshold, int? maxRPMThreshold, int? revolutions, SensorSets? sensors, int? indexTargetSamplesPerRev, double? timeout)
        {
            if (!DaqStatus.IsInitialized)
            {
                logger.Debug("DAQ not initialized; configuration is sent at initialization.");
                return;
            }
            if (!DAQCommandSetDAQConfig(mode, encoderResolution, encoderDirection, minRPMThreshold, maxRPMThreshold, revolutions, sensors, indexTargetSamplesPerRev, timeout))
                throw new ApplicationException("DAQ configuration not set: " + DAQM.LastErrorMessage);
        }

        /// <summary>
        /// Sends the drive outputs given (null: not sent) to an initialized DAQ; throws when the
        /// DAQ refuses them or does not answer.
        /// </summary>
        public void ModelCommandDAQSetVFDOutputs(bool? motorRun = null, bool? motorForward = null, int? percent = null)
        {
            if (!DaqStatus.IsInitialized)
            {
                logger.Debug("DAQ not initialized; VFD outputs not sent.");
                return;
            }
            if (!DAQCommandSetVFDOutputs(motorRun, motorForward, percent))
                throw new ApplicationException("VFD outputs not set: " + DAQM.LastErrorMessage);
        }

        /// <summary>
        /// One balance measurement at the RPM the operator runs the part at: the DAQ measures, the
        /// status is polled until Complete (bounded by the measurement timeout), the data are
        /// fetched into a new MData, and the unbalance and corrections are calculated (each
        /// calculation checks Measurement.CalculationsLock itself). An ERROR reply or a timeout
        /// ends it with the error logged and no new MData; a measurement the DAQ reports as not OK
        /// (RPM out of range, aborted...) is kept but not calculated.
        /// </summary>
        public void ModelCommandMakeManualRPMBalanceMeasurement()
        {
            logger.Debug("Starting manual RPM balance measurement");
            if (!DAQCommandStartMeasurement())
                return;

            Stopwatch elapsed = Stopwatch.StartNew();
            while (true)
            {
                if (!DAQCommandGetMeasurementStatus())
                {
                    MEAS.MeasurementInProgress = false;
                    return;
                }
                if (!MEAS.MeasurementInProgress)
                    break;
                if (elapsed.Elapsed.TotalSeconds > MEAS.MeasurementTimeout)
                {
                    logger.Error("Measurement timed out after {0} s.", MEAS.MeasurementTimeout);
                    DAQCommandAbortMeasurement();
                    MEAS.MeasurementInProgress = false;
                    return;
                }
                Thread.Sleep(MeasurementStatusPollMs);
            }

            if (!DAQCommandGetMeasurementData())
                return;
            if (!MEAS.MData.GoodMeasurement)
            {
                logger.Error("Measurement not good; nothing calculated.");
                return;
            }

            MEAS.CalculatingBalance = true;
            MEAS.RPTS.CreateMeasurement();
            MEAS.MData.PostProcessToVector();
            MEAS.MData.CalculateOperatorCalibratedMeasurementMomentVectors();
            MEAS.BalCalc.CalculateMeasurementResults();
            MEAS.RPTS.CompleteMeasurement();
            MEAS.CalculatingBalance = false;
            logger.Info("Measurement complete.");
        }

        /// <summary>
        /// The whole configuration from the settings to the DAQ.
        /// </summary>
        private bool SendDAQConfigFromSettings()
        {
            return DAQCommandSetDAQConfig(MEAS.MeasurementMode, ENC.EncoderResolution, ENC.EncoderDirection, MEAS.MinRPMThreshold, MEAS.MaxRPMThreshold,
                MEAS.MeasurementRevs, MEAS.SensorsSelected, MEAS.IndexSamplesPerRev, MEAS.MeasurementTimeout);
        }

        /// <summary>
        /// Each poll reads the inputs; polling stops when they cannot be read.
        /// </summary>
        private void PollTimer_Tick(object sender, EventArgs e)
        {
            // A DAQ that stopped answering would hold every tick for the reply timeout.
            if (!DAQCommandGetInputs())
            {
                logger.Error("DAQ polling stopped.");
                DaqStatus.IsPolling = false;
            }
        }

        #endregion

        #region DAQ commands

        public bool DAQCommandInitDAQSubsystem()
        {
            return DAQM.Exchange(DAQMessaging.InitDAQSubsystemCmdName) != null;
        }

        public bool DAQCommandShutdownDAQSubsystem()
        {
            return DAQM.Exchange(DAQMessaging.ShutdownDAQSubsystemCmdName) != null;
        }

        public bool DAQCommandSetDAQConfig(MeasurementModes? mode, int? encoderResolution, EncoderDirections? encoderDirection,
            int? minRPMThreshold, int? maxRPMThreshold, int? revolutions, SensorSets? sensors, int? indexTargetSamplesPerRev, double? timeout)
        {
            return DAQM.Exchange(DAQM.SetDAQConfigRequest(mode, encoderResolution, encoderDirection, minRPMThreshold, maxRPMThreshold,
                revolutions, sensors, indexTargetSamplesPerRev, timeout)) != null;
        }

        /// <summary>
        /// Reads the DAQ's configuration back into the log; its position resolution becomes
        /// PartPositionResolution.
        /// </summary>
        public bool DAQCommandGetDAQConfig()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetDAQConfigCmdName);
            if (reply == null)
                return false;
            logger.Info("DAQ configuration: {0}", reply.GetXml());
            PartPositionResolution = reply.GetChildIntValue(DAQMessaging.PositionResolutionName);
            return true;
        }

        public bool DAQCommandMeasurePositionResolution()
        {
            Xml reply = DAQM.Exchange(DAQM.MeasurePositionResolutionRequest(MEAS.MeasurementTimeout));
            if (reply == null)
                return false;
            PartPositionResolution = reply.GetChildIntValue(DAQMessaging.PositionResolutionName);
            return true;
        }

        public bool DAQCommandStartMeasurement()
        {
            if (DAQM.Exchange(DAQMessaging.StartMeasurementCmdName) == null)
                return false;
            MEAS.MeasurementPercent = 0;
            MEAS.MeasurementInProgress = true;
            return true;
        }

        public bool DAQCommandGetMeasurementStatus()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetMeasurementStatusCmdName);
            if (reply == null)
                return false;
            Xml status = reply.GetChildWithTag(DAQMessaging.MeasurementStatusName);
            MEAS.MeasurementPercent = status.GetAttrValueInt(DAQMessaging.MeasurementPercentDoneName);
            MEAS.MeasurementInProgress = status.GetAttrValue(DAQMessaging.MeasurementStateName) == DAQMessaging.MeasurementStatusInProgress;
            return true;
        }

        public bool DAQCommandAbortMeasurement()
        {
            if (DAQM.Exchange(DAQMessaging.AbortMeasurementCmdName) == null)
                return false;
            MEAS.MeasurementInProgress = false;
            return true;
        }

        /// <summary>
        /// Starts a new measurement's data from the DAQ's common data: what was measured, how many
        /// revolutions, at which RPM, and the reply kept in its MeasurementStore.
        /// </summary>
        public bool DAQCommandGetMeasurementCommonData()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetMeasurementCommonDataCmdName);
            if (reply == null)
                return false;

            SensorSets sensors = DAQMessaging.SensorsFromWireName(reply.GetChildContent(DAQMessaging.SensorsName));
            string[] names = DAQMessaging.SensorAttributeNames(sensors);
            fetchedRevolutions = reply.GetChildIntValue(DAQMessaging.NumberOfRevolutionsName);
            fetchedMData = new MeasurementData(VM, PART, SENS, MEAS, this, fetchedRevolutions);
            fetchedMData.MeasStore = new MeasurementStore(MEAS, fetchedRevolutions, (int)SensorOffsetOf(names[0]), (int)SensorOffsetOf(names[1]));
            fetchedMData.MeasStore.CommonDataResponseMessage = reply;
            fetchedMData.MeasStore.MeasurementTag = MEAS.MeasurementTag;
            fetchedMData.MeasStore.SetMeasurementTimeStamp();

            fetchedMData.GoodMeasurement = reply.GetChildContent(DAQMessaging.MeasurementStatusName) == DAQMessaging.MeasurementResultStatusOK;
            fetchedMData.SensorsUsed = sensors;
            fetchedMData.SensorsUsedString = DAQMessaging.SensorsWireName(sensors);
            fetchedMData.MeasurementMode = reply.GetChildContent(DAQMessaging.MeasurementModeName);
            fetchedMData.EncoderResolution = reply.GetChildIntValue(DAQMessaging.EncoderResolutionName);
            fetchedMData.StartRPM = reply.GetChildIntValue(DAQMessaging.StartRPMName);
            fetchedMData.MinRPM = reply.GetChildIntValue(DAQMessaging.MinRPMName);
            fetchedMData.MaxRPM = reply.GetChildIntValue(DAQMessaging.MaxRPMName);
            fetchedMData.SamplePeriod = DAQMessaging.ParseDouble(reply.GetChildContent(DAQMessaging.SamplePeriodName));
            fetchedMData.IndexTargetSamplesPerRev = MEAS.IndexSamplesPerRev;
            MEAS.StartRPM = fetchedMData.StartRPM;
            MEAS.MinRPM = fetchedMData.MinRPM;
            MEAS.MaxRPM = fetchedMData.MaxRPM;
            if (!fetchedMData.GoodMeasurement)
                logger.Warn("DAQ measurement status: {0}", reply.GetChildContent(DAQMessaging.MeasurementStatusName));
            return true;
        }

        /// <summary>
        /// One revolution's samples into the measurement started by the common data, each reading
        /// recorded with the pair's offsets and locations.
        /// </summary>
        public bool DAQCommandGetMeasurementRevolutionDataRecord(int rev)
        {
            if (fetchedMData == null)
            {
                logger.Warn("Get the measurement common data before revolution {0}.", rev);
                return false;
            }
            Xml reply = DAQM.Exchange(DAQM.RevolutionDataRequest(rev));
            if (reply == null)
                return false;

            int[] left, right;
            RevData revData = DAQMessaging.ParseRevolutionData(reply, fetchedMData.SensorsUsed, fetchedMData, out left, out right);
            revData.RevMeasurementMode = fetchedMData.MeasurementMode;
            string[] sensors = DAQMessaging.SensorAttributeNames(fetchedMData.SensorsUsed);
            for (int i = 0; i < revData.NumSamples; i++)
            {
                revData.RecordSensorReadings(rev, i + 1, left[i], right[i], SensorOffsetOf(sensors[0]), SensorOffsetOf(sensors[1]),
                    SensorLocationOf(sensors[0]), SensorLocationOf(sensors[1]));
            }
            fetchedMData.SetRevData(rev, revData);
            fetchedMData.MeasStore.StoreRevDataMessage(rev, reply);
            return true;
        }

        /// <summary>
        /// The whole measurement's data: the common data, then each revolution; only a complete
        /// set becomes MEAS.MData.
        /// </summary>
        public bool DAQCommandGetMeasurementData()
        {
            MEAS.LoadingRevData = true;
            try
            {
                if (!DAQCommandGetMeasurementCommonData())
                    return false;
                for (int rev = 1; rev <= fetchedRevolutions; rev++)
                {
                    if (!DAQCommandGetMeasurementRevolutionDataRecord(rev))
                        return false;
                }
                if (MEAS.MData != null)
                    MEAS.MData.PropertyChanged -= VM.MDataPropertyChangedHandler;
                MEAS.MData = fetchedMData;
                MEAS.MData.PropertyChanged += VM.MDataPropertyChangedHandler;
                return true;
            }
            finally
            {
                fetchedMData = null;
                MEAS.LoadingRevData = false;
            }
        }

        /// <summary>
        /// A single reading of the selected sensors.
        /// </summary>
        public bool DAQCommandGetSensorSample()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetSensorSampleCmdName);
            if (reply == null)
                return false;
            Xml sample = reply.GetChildWithTag(DAQMessaging.SampleDataName);
            if (sample.GetAttrValue("Sensor1") != null) MEAS.SingleSampleS1 = sample.GetAttrValueInt("Sensor1");
            if (sample.GetAttrValue("Sensor2") != null) MEAS.SingleSampleS2 = sample.GetAttrValueInt("Sensor2");
            if (sample.GetAttrValue("Sensor3") != null) MEAS.SingleSampleS3 = sample.GetAttrValueInt("Sensor3");
            return true;
        }

        public bool DAQCommandGetEncoderCount()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetEncoderCountCmdName);
            if (reply == null)
                return false;
            ENC.EncoderCount = reply.GetChildIntValue(DAQMessaging.CountName);
            return true;
        }

        public bool DAQCommandSetEncoderZero()
        {
            if (DAQM.Exchange(DAQMessaging.SetEncoderCountZeroCmdName) == null)
                return false;
            ENC.EncoderCount = 0;
            return true;
        }

        public bool DAQCommandGetVFDOutputs()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetVFDOutputsCmdName);
            if (reply == null)
                return false;
            VFD.MotorRunning = reply.GetChildContent(DAQMessaging.MotorStateName) == DAQMessaging.MotorStateRun;
            VFD.MotorForward = reply.GetChildContent(DAQMessaging.MotorDirectionName) == DAQMessaging.MotorForward;
            VFD.VFDOutputPercent = reply.GetChildIntValue(DAQMessaging.VFDOutputPercentName);
            return true;
        }

        public bool DAQCommandSetVFDOutputs(bool? motorRun, bool? motorForward, int? percent)
        {
            if (DAQM.Exchange(DAQM.SetVFDOutputsRequest(motorRun, motorForward, percent)) == null)
                return false;
            if (motorRun.HasValue) VFD.MotorRunning = motorRun.Value;
            if (motorForward.HasValue) VFD.MotorForward = motorForward.Value;
            if (percent.HasValue) VFD.VFDOutputPercent = percent.Value;
            return true;
        }

        /// <summary>
        /// RPM, encoder count, inputs and switches; what polling sends.
        /// </summary>
        public bool DAQCommandGetInputs()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetInputsCmdName);
            if (reply == null)
                return false;
            if (TickDAQPollInputsLogging)
                logger.Info("DAQ inputs: {0}", reply.GetXml());
            PART.RPM = reply.GetChildIntValue(DAQMessaging.RPMName);
            ENC.EncoderCount = reply.GetChildIntValue(DAQMessaging.CountName);
            GPIO.Input1 = DAQMessaging.Active(reply, "Input1");
            GPIO.Input2 = DAQMessaging.Active(reply, "Input2");
            GPIO.Input3 = DAQMessaging.Active(reply, "Input3");
            GPIO.PushButton = DAQMessaging.Active(reply, "PushButton");
            GPIO.DipSwitch1 = DAQMessaging.Active(reply, "DipSwitch1");
            GPIO.DipSwitch2 = DAQMessaging.Active(reply, "DipSwitch2");
            GPIO.DipSwitch3 = DAQMessaging.Active(reply, "DipSwitch3");
            GPIO.DipSwitch4 = DAQMessaging.Active(reply, "DipSwitch4");
            GPIO.OptoInput = DAQMessaging.Active(reply, DAQMessaging.OptoName);
            GPIO.EncoderPhaseA = DAQMessaging.Active(reply, "EncoderPhaseA");
            GPIO.EncoderPhaseB = DAQMessaging.Active(reply, "EncoderPhaseB");
            GPIO.EncoderIndex = DAQMessaging.Active(reply, "EncoderIndex");
            SWITCH.EStopActive = reply.GetChildContent(DAQMessaging.EStopName) == DAQMessaging.EStopActive;
            SWITCH.MotorUnderDAQControl = reply.GetChildContent(DAQMessaging.RPMModeName) == DAQMessaging.RPMModeVFD;
            VFD.MotorUnderDAQControl = SWITCH.MotorUnderDAQControl;
            return true;
        }

        public bool DAQCommandGetOutputs()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetOutputsCmdName);
            if (reply == null)
                return false;
            GPIO.Output1 = DAQMessaging.Active(reply, "Output1");
            GPIO.Output2 = DAQMessaging.Active(reply, "Output2");
            GPIO.Output3 = DAQMessaging.Active(reply, "Output3");
            return true;
        }

        public bool DAQCommandSetOutputs(int output1, int output2, int output3)
        {
            if (DAQM.Exchange(DAQM.SetOutputsRequest(output1, output2, output3)) == null)
                return false;
            GPIO.Output1 = output1 == 1;
            GPIO.Output2 = output2 == 1;
            GPIO.Output3 = output3 == 1;
            return true;
        }

        public bool DAQCommandPingController()
        {
            bool ok = DAQM.Exchange(DAQMessaging.PingControllerCmdName) != null;
            if (ok)
                logger.Info("DAQ controller answered the ping.");
            return ok;
        }

        /// <summary>
        /// The controller forgets its configuration, so it is sent again as at start-up.
        /// </summary>
        public bool DAQCommandResetController()
        {
            return DAQM.Exchange(DAQMessaging.ResetControllerCmdName) != null && SendDAQConfigFromSettings();
        }

        /// <summary>
        /// Firmware and driver versions (the controller's Revision is the Version) and the CPU ID.
        /// </summary>
        public bool DAQCommandGetControllerVersions()
        {
            Xml reply = DAQM.Exchange(DAQMessaging.GetControllerVersionsCmdName);
            if (reply == null)
                return false;
            SetVersion(FW, reply.GetChildWithTag(DAQMessaging.FirmwareVersionName));
            FW.FeatureSet = reply.GetChildWithTag(DAQMessaging.FirmwareVersionName).GetChildContent("FeatureSet");
            SetVersion(DRIVER, reply.GetChildWithTag(DAQMessaging.DriverVersionName));
            DRIVER.CPUID = reply.GetChildWithTag(DAQMessaging.ProcessorVersionName).GetChildContent(DAQMessaging.CPUIDName);
            return true;
        }

        /// <summary>
        /// As after DAQCommandResetController, the configuration is sent again.
        /// </summary>
        public bool DAQCommandLoadFirmware()
        {
            return DAQM.Exchange(DAQMessaging.LoadControllerFirmwareCmdName) != null && SendDAQConfigFromSettings();
        }

        #endregion

        #region helpers

        private static void SetVersion(Legacy.ControllerVersion version, Xml node)
        {
            version.Major = node.GetChildIntValue("Major");
            version.Minor = node.GetChildIntValue("Minor");
            version.Build = node.GetChildIntValue("Build");
            version.Version = node.GetChildIntValue(DAQMessaging.RevisionName);
            version.Info = node.GetChildContent("Info");
        }

        /// <summary>
        /// Offset of the sensor the controller names (Sensor1..3).
        /// </summary>
        private double SensorOffsetOf(string sensor)
        {
            switch (sensor)
            {
                case "Sensor1": return SENS.Sensor1Offset;
                case "Sensor2": return SENS.Sensor2Offset;
                default: return SENS.Sensor3Offset;
            }
        }

        private SensorLocation SensorLocationOf(string sensor)
        {
            switch (sensor)
            {
                case "Sensor1": return SENS.Sensor1Location;
                case "Sensor2": return SENS.Sensor2Location;
                default: return SENS.Sensor3Location;
            }
        }

        #endregion
    }
}
