/*
 * Keeps two jagged arrays of polynomial coefficients, one for magnitude and one for angle, with
 * the outer index picking a sensor row 0, 1 or 2 as Reset(SensorSets) maps them. Reset() replaces
 * both arrays with copies of the SettingsModel.FactoryCalibration defaults. Reset(SensorSets)
 * restores only the two rows of one sensor pair and leaves the third row as it is. The constructor
 * calls Reset() first, which creates the rows that Reset(SensorSets) later writes into.
 */
using NLog;

namespace Balancer.Model
{
    public class FactoryCalibration
    {
        //////////////////////
        // private members
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        //////////////////////
        // public  members
        public double[][] magPolyCoefs;
        public double[][] angPolyCoefs;

        public FactoryCalibration()
        {
            // Must run before Reset(SensorSets): that overload assigns rows of the existing arrays
            // and would throw NullReferenceException on null arrays.
            this.Reset();
        }

        public void Reset(SensorSets sensorSet)
        {
            int iFirst, iSecond;

            logger.Debug("in SetDefaultLRPolyCoefsSettings");
            // Maps the pair to row indexes; for example, SensorsOneAndThree gives rows 0 and 2 and
            // leaves row 1 untouched.
            switch (sensorSet)
            {
                case SensorSets.SensorsOneAndTwo:
                    {
                        iFirst = 0;
                        iSecond = 1;
                        break;
                    }
                case SensorSets.SensorsTwoAndThree:
                    {
                        iFirst = 1;
                        iSecond = 2;
                        break;
                    }
                case SensorSets.SensorsOneAndThree:
                    {
                        iFirst = 0;
                        iSecond = 2;
                        break;
                    }
                default:
                    {
                        logger.Fatal("Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                        // Throwing and catching here logs the exception object with its stack
                        // before throw; passes the same ArgumentException on to the caller.
                        try
                        {
                            throw new System.ArgumentException("Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                        }
                        catch (System.ArgumentException e)
                        {
                            logger.Fatal(e, "Invalid SensorSet value in Sensors.SetDefaultLRPolyCoefsSettings");
                            throw;
                        }
                    }
            }

            double[][] magPolyCoefsDefault = Balancer.SettingsModel.FactoryCalibration.MagPolyCoefsDefault;
            double[][] angPolyCoefsDefault = Balancer.SettingsModel.FactoryCalibration.AngPolyCoefsDefault;

            // Clone copies the row, so a later edit to a restored row leaves the default row
            // unchanged.
            magPolyCoefs[iFirst] = (double[])magPolyCoefsDefault[iFirst].Clone();
            magPolyCoefs[iSecond] = (double[])magPolyCoefsDefault[iSecond].Clone();

            angPolyCoefs[iFirst] = (double[])angPolyCoefsDefault[iFirst].Clone();
            angPolyCoefs[iSecond] = (double[])angPolyCoefsDefault[iSecond].Clone();

            logger.Debug("EXITing SetDefaultLRPolyCoefsSettings");
        }

        public void Reset()
        {
            // Each row is cloned so later edits don't reach the rows the defaults property
            // returned.
            magPolyCoefs = global::Utilities.Arrays.Clone(Balancer.SettingsModel.FactoryCalibration.MagPolyCoefsDefault);
            angPolyCoefs = global::Utilities.Arrays.Clone(Balancer.SettingsModel.FactoryCalibration.AngPolyCoefsDefault);
        }
    }
}
