/*
 * Stores drill settings as plain fields seeded from constant defaults. The values can be filled
 * from any IDrill or turned back into a new Balancer.Model.Drill. Values pass through unchanged in
 * both directions, and nothing here checks them against limits such as DiameterMinimum.
 */
using Balancer.Model;

namespace Balancer.SettingsModel
{
    public class Drill
    {
        /// <summary>
        /// These constants seed the fields below, so a Drill built with the parameterless
        /// constructor carries exactly these values until something overwrites them.
        /// </summary>
        public const double DiameterDefault = 0.0254;
        public const double DiameterMinimum = 0.001;
        public const double BitDepthMaximumDefault = 0.038099999999999995;
        public const double OperatorDepthMaximumDefault = 0.038099999999999995;
        public const double IncludedTipAngleDefault = 2.0594885173533086;
        public const double DrillHoleClearanceDefault = 0.00127;

        public double diameter = DiameterDefault;
        public double includedTipAngle = IncludedTipAngleDefault;
        public double bitDepthMaximum = BitDepthMaximumDefault;
        public double operatorDepthMaximum = OperatorDepthMaximumDefault;
        public double drillHoleClearance = DrillHoleClearanceDefault;

        public Drill()
        { }

        /// <summary>
        /// Reads the five values through the IDrill interface, so any implementation can be
        /// captured. A null argument throws NullReferenceException at the first read.
        /// </summary>
        public Drill(IDrill drill)
        {
            diameter = drill.Diameter;
            includedTipAngle = drill.IncludedTipAngle;
            bitDepthMaximum = drill.BitDepthMaximum;
            operatorDepthMaximum = drill.OperatorDepthMaximum;
            drillHoleClearance = drill.DrillHoleClearance;
        }

        /// <summary>
        /// Builds a fresh model on each call, so later edits to the returned object do not reach
        /// these fields.
        /// </summary>
        public Balancer.Model.Drill GetModel()
        {
            Balancer.Model.Drill newModel = new Balancer.Model.Drill();
            newModel.Diameter = this.diameter;
            newModel.IncludedTipAngle = this.includedTipAngle;
            newModel.BitDepthMaximum = this.bitDepthMaximum;
            newModel.OperatorDepthMaximum = this.operatorDepthMaximum;
            newModel.DrillHoleClearance = this.drillHoleClearance;
            return newModel;
        }
    }
}
