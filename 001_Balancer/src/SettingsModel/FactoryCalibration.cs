/*
 * Holds per-sensor factory calibration as two jagged arrays of polynomial coefficients, one for
 * magnitude and one for angle, each with three rows of four values. An object is filled from
 * built-in defaults, from a Balancer.Model.FactoryCalibration, or from the application's legacy
 * settings store. GetModel hands the values back as a new model object. Every transfer of the
 * arrays between objects goes through Utilities.Arrays.Clone rather than assigning the array
 * reference.
 */
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class FactoryCalibration
    {
        /// <summary>
        /// Three rows of four coefficients each; in every magnitude row only index 2 is 1 and the
        /// other entries are 0. readonly fixes only the outer reference and leaves the rows
        /// writable, so the constructor passes them through Arrays.Clone instead of storing them
        /// directly.
        /// </summary>
        public static readonly double[][] MagPolyCoefsDefault = new double[][] { 
            new double[] {0, 0, 1, 0},
            new double[] {0, 0, 1, 0},
            new double[] {0, 0, 1, 0}
        };


        /// <summary>
        /// A new double[4] starts as all zeros, so every angle coefficient defaults to 0.
        /// </summary>
        public static readonly double[][] AngPolyCoefsDefault = new double[][] { 
            new double[4], 
            new double[4], 
            new double[4] 
        };

        /// <summary>
        /// Both arrays are indexed [row][coefficient]. LoadLegacySettings fills row 0 from the
        /// Sensor1 settings, row 1 from Sensor2 and row 2 from Sensor3.
        /// </summary>
        public double[][] magPolyCoefs;
        public double[][] angPolyCoefs;

        public FactoryCalibration()
        {
            this.magPolyCoefs = global::Utilities.Arrays.Clone(MagPolyCoefsDefault);
            this.angPolyCoefs = global::Utilities.Arrays.Clone(AngPolyCoefsDefault);
        }
        /// <summary>
        /// Takes both arrays from the model's public fields, routing each through Arrays.Clone as
        /// the other conversions do.
        /// </summary>
        public FactoryCalibration(Balancer.Model.FactoryCalibration model)
        {
            this.magPolyCoefs = global::Utilities.Arrays.Clone(model.magPolyCoefs);
            this.angPolyCoefs = global::Utilities.Arrays.Clone(model.angPolyCoefs);
        }

        /// <summary>
        /// Builds a new model on each call and routes both arrays through Arrays.Clone on the way
        /// out.
        /// </summary>
        public Balancer.Model.FactoryCalibration GetModel()
        {
            Balancer.Model.FactoryCalibration newModel = new Balancer.Model.FactoryCalibration();
            newModel.magPolyCoefs = global::Utilities.Arrays.Clone(this.magPolyCoefs);
            newModel.angPolyCoefs = global::Utilities.Arrays.Clone(this.angPolyCoefs);
            return newModel;
        }


        // perform the deserialization
        public void LoadLegacySettings()
        {
            // Reads twelve magnitude values from Properties.Settings.Default, replacing whatever
            // the constructor set. The sensor number picks the row and the trailing digit picks
            // the index, so Sensor2MC3 lands at magPolyCoefs[1][3].
            this.magPolyCoefs = new double[][] {
                new double[] {Balancer.Properties.Settings.Default.Sensor1MC0,
                                 Balancer.Properties.Settings.Default.Sensor1MC1,
                                 Balancer.Properties.Settings.Default.Sensor1MC2,
                                 Balancer.Properties.Settings.Default.Sensor1MC3
                                },
                new double[] {Balancer.Properties.Settings.Default.Sensor2MC0,
                                 Balancer.Properties.Settings.Default.Sensor2MC1,
                                 Balancer.Properties.Settings.Default.Sensor2MC2,
                                 Balancer.Properties.Settings.Default.Sensor2MC3
                                },
                new double[] {Balancer.Properties.Settings.Default.Sensor3MC0,
                                 Balancer.Properties.Settings.Default.Sensor3MC1,
                                 Balancer.Properties.Settings.Default.Sensor3MC2,
                                 Balancer.Properties.Settings.Default.Sensor3MC3
                                }
            };


            // Uses the same layout for angles, so Sensor3AC0 goes to angPolyCoefs[2][0]. Both
            // arrays are replaced with new instances, so an array handed out earlier from this
            // object keeps its old values.
            this.angPolyCoefs = new double[][] {
                new double[] {Balancer.Properties.Settings.Default.Sensor1AC0,
                                 Balancer.Properties.Settings.Default.Sensor1AC1,
                                 Balancer.Properties.Settings.Default.Sensor1AC2,
                                 Balancer.Properties.Settings.Default.Sensor1AC3
                                },
                new double[] {Balancer.Properties.Settings.Default.Sensor2AC0,
                                 Balancer.Properties.Settings.Default.Sensor2AC1,
                                 Balancer.Properties.Settings.Default.Sensor2AC2,
                                 Balancer.Properties.Settings.Default.Sensor2AC3
                                },
                new double[] {Balancer.Properties.Settings.Default.Sensor3AC0,
                                 Balancer.Properties.Settings.Default.Sensor3AC1,
                                 Balancer.Properties.Settings.Default.Sensor3AC2,
                                 Balancer.Properties.Settings.Default.Sensor3AC3
                                }

            };
        }
    }
}
