/*
 * Implements IDrill as a drill whose every property getter and setter first calls Debug, which
 * throws whenever Debugging.IsDebuggerPresent() returns true. Under a debugger, any read or write
 * of a drill value fails loudly. Outside one, the class acts as a plain holder of five values.
 * Construction and Reset skip that check because they write the backing fields directly.
 * DrillProxy's parameterless constructor wraps one of these.
 */
using System;
using Utilities;

namespace Balancer.Model
{
    public class DebugDrill : IDrill
    {
        /// <summary>
        /// Throws a plain Exception when that check is true and returns silently otherwise; every
        /// accessor in this class calls it before touching its field.
        /// </summary>
        static void Debug()
        {
            if (Debugging.IsDebuggerPresent())
            {
                throw new Exception("DebugDrill: Drill used before initialized.");
            }
        }

        double diameter;
        public double Diameter
        {
            get
            {
                Debug();
                return diameter;

            }
            set
            {
                Debug();
                diameter = value;
            }
        }
        double includedTipAngle;
        public double IncludedTipAngle
        {
            get
            {
                Debug();
                return includedTipAngle;
            }
            set
            {
                Debug();
                includedTipAngle = value;
            }
        }
        double bitDepthMaximum;
        public double BitDepthMaximum
        {
            get
            {
                Debug();
                return bitDepthMaximum;
            }
            set
            {
                Debug();
                bitDepthMaximum = value;
            }
        }
        double operatorDepthMaximum;
        public double OperatorDepthMaximum
        {
            get
            {
                Debug();
                return operatorDepthMaximum;
            }
            set
            {
                Debug();
                operatorDepthMaximum = value;
            }
        }
        double drillHoleClearance;
        public double DrillHoleClearance
        {
            get
            {
                Debug();
                return drillHoleClearance;
            }
            set
            {
                Debug();
                drillHoleClearance = value;
            }
        }
        public DebugDrill()
        {
            // Reset assigns fields, not properties, so building a DebugDrill never reaches Debug
            // and never throws.
            Reset();
        }
        /// <summary>
        /// Restores the same five values that Drill.Reset sets.
        /// </summary>
        public void Reset()
        {
            this.diameter = 0.0254;
            this.includedTipAngle = 2.0594885173533086;
            this.bitDepthMaximum = 0.038099999999999995;
            this.operatorDepthMaximum = 0.038099999999999995;
            this.drillHoleClearance = 0.00127;
        }
    }
}
