using NLog;
using System;

namespace Balancer.JobModel {
	public class FactoryCalibration {
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		// Traditional LV Polynomial Fit for Sensor 1 having tag.  Uses functional preprocessing on the sensor 2, 3 readings, then calculates estimates to get to standard polynomial fit on tagged sensor's (sensor 1) SIPB Reading
		public double[][] magPolyCoefs; // m_PolyCoefsMagSaveDefaultLR or Calibrating_Constants[32 to 35]
		public double[][] angPolyCoefs; // m_PolyCoefsAngleSaveDefaultLR or Calibrating_Constants[29 to 31]

		public FactoryCalibration() {
			Reset();
		}

		/// <summary>
		/// Restores defaults only for the two sensors of sensorSet; the third sensor's rows keep
		/// their values. The arrays must already exist, as the constructor ensures.
		/// </summary>
		public void Reset(SensorSets sensorSet) {
			logger.Debug("in SetDefaultLRPolyCoefsSettings");

			// Sensor Identifiers
			int index1, index2;   // will determine sensor number in polyCoef arrays based on SensorSets selection.
            switch (sensorSet) {
                case SensorSets.SensorsOneAndTwo:
                    index1 = 0;
                    index2 = 1;
                    break;

                case SensorSets.SensorsTwoAndThree:
                    index1 = 1;
                    index2 = 2;
                    break;

                case SensorSets.SensorsOneAndThree:
                    index1 = 0;
                    index2 = 2;
                    break;

                // An unknown value changes nothing: it is logged at Fatal and an ArgumentException
                // reaches the caller.
                default:
                    logger.Fatal("Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                    try {
                        throw new ArgumentException("Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                    } catch (ArgumentException ex) {
                        logger.Fatal(ex, "Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                        throw;
                    }
            }

            // Each row is cloned so later edits do not write into the shared default rows.
            magPolyCoefs[index1] = (double[])SettingsModel.FactoryCalibration.MagPolyCoefsDefault[index1].Clone();
            magPolyCoefs[index2] = (double[])SettingsModel.FactoryCalibration.MagPolyCoefsDefault[index2].Clone();
            angPolyCoefs[index1] = (double[])SettingsModel.FactoryCalibration.AngPolyCoefsDefault[index1].Clone();
            angPolyCoefs[index2] = (double[])SettingsModel.FactoryCalibration.AngPolyCoefsDefault[index2].Clone();
            logger.Debug("EXITing SetDefaultLRPolyCoefsSettings");
        }

        /// <summary>
        /// Executes the "reset" action on all fields of this model, setting them to their default values.
        /// </summary>
        public void Reset() {
            // Each row is copied, so later edits do not write into the shared default rows.
            magPolyCoefs = global::Utilities.Arrays.Clone(SettingsModel.FactoryCalibration.MagPolyCoefsDefault);
            angPolyCoefs = global::Utilities.Arrays.Clone(SettingsModel.FactoryCalibration.AngPolyCoefsDefault);
        }
    }
}
