/*
 * Converts physical quantities between the SI units used in the model and the units shown in the
 * view. It also gives display symbols and formatted strings for them. Each quantity has ToModel,
 * which converts a view value into the model unit, ToView for the reverse direction, and
 * GetSymbol. Each one switches over the unit enum and throws ArgumentException for any value it
 * does not list. Moment conversions chain the mass converter and then the length converter. The
 * Model constants name the unit each model value is stored in, and the DefaultView constants name
 * the initial display units.
 */
using System;
using System.Linq;
using ZALTEMEX.Quantities;
using NLog;

namespace Balancer.ViewModel
{
    public static class ViewUnits
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static MomentUnitPair MomentModelUnit
        {
            // A new pair is built on each read, combining the kilogram and metre model units.
            get { return new MomentUnitPair(MassModelUnit, LengthModelUnit); }
        }

        public const LengthUnit LengthModelUnit = LengthUnit.Meter;
        public const LengthUnit LengthDefaultViewUnit = LengthUnit.Inch;

        public const MassUnit MassModelUnit = MassUnit.Kilogram;
        public const MassUnit MassDefaultViewUnit = MassUnit.Gram;

        public const ForceUnit ForceModelUnit = ForceUnit.Newton;
        public const ForceUnit ForceDefaultViewUnit = ForceUnit.Newton;

        public const AngleUnit AngleModelUnit = AngleUnit.Radian;
        public const AngleUnit AngleDefaultViewUnit = AngleUnit.Degree;


        /// <summary>
        /// This factor converts degrees to radians when multiplied: 180 × π/180 = π.
        /// </summary>
        private static double _radian_per_degree = Math.PI / 180;

        private const double GramPerKg = 1000;
        private const double LbmPerKg = 2.20462234;
        private const double OzavdpPerLbm = 16;
        private const double MgPerKg = 1e6;
        private static double _sec_per_minute = 60;
        /// <summary>
        /// Static field initializers run in textual order, so _sec_per_minute must be declared
        /// above this line. If it came later, it would still be 0 here and _sec_per_hour would be
        /// 0.
        /// </summary>
        private static double _sec_per_hour = 60 * _sec_per_minute;

        private const double MmPerInch = 25.4;
        private const double InchPerFoot = 12;
        private const double MmPerMeter = 1000;
        private const double _newton_per_lbf = 4.4482216152605;

        private const double _pascal_per_bar = 100000;
        private const double _pascal_per_psi = 6894.8;

        private const double _cubicMeter_per_Liter = 0.001;
        private const double _cubicInches_per_gallon = 231;

        /// <summary>
        /// The result is in kilograms. For example, 500 g gives 500 / 1000 = 0.5 kg, and 16 oz
        /// gives 16 / 16 / 2.20462234 ≈ 0.4536 kg.
        /// </summary>
        public static double ToModel(double value, MassUnit From)
        {
            switch (From)
            {
                case MassUnit.Gram: return value / GramPerKg;
                case MassUnit.Kilogram: return value;
                case MassUnit.Ounce: return value / OzavdpPerLbm / LbmPerKg;
                case MassUnit.Pound: return value / LbmPerKg;
                case MassUnit.Milligram: return value / MgPerKg;
            }
            throw new ArgumentException("Invalid mass Conversion (FROM) unit");
        }
        /// <summary>
        /// This is the inverse of the mass ToModel. For example, 0.25 kg shown in ounces gives 0.25
        /// × 2.20462234 × 16 ≈ 8.82 oz.
        /// </summary>
        public static double ToView(double value, MassUnit To)
        {
            switch (To)
            {
                case MassUnit.Gram: return value * GramPerKg;
                case MassUnit.Kilogram: return value;
                case MassUnit.Ounce: return value * LbmPerKg * OzavdpPerLbm;
                case MassUnit.Pound: return value * LbmPerKg;
                case MassUnit.Milligram: return value * MgPerKg;
            }
            throw new ArgumentException("Invalid mass Conversion (TO) unit");
        }
        public static string GetSymbol(MassUnit unit)
        {
            switch (unit)
            {
                case MassUnit.Gram: return "g";
                case MassUnit.Kilogram: return "kg";
                case MassUnit.Ounce: return "oz";
                case MassUnit.Pound: return "lb";
                case MassUnit.Milligram: return "mg";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Mass unit");
        }
        public static string ToString(double value, MassUnit unit, int precision = 2)
        {
            // The doubled braces escape the format items. With precision 3 this builds "{0:F3}
            // {1}", so 0.25 kg in grams prints as "250.000 g", with separators taken from the
            // current culture.
            string format = string.Format("{{0:F{0}}} {{1}}", precision);
            return string.Format(format, ToView(value, unit), GetSymbol(unit));
        }

        public static double ToModel(double value, ForceUnit from)
        {
            switch (from)
            {
                case ForceUnit.Newton: return value;
                // One pound-force is multiplied up to about 4.448 N, so 10 lbf gives about 44.48
                // N.
                case ForceUnit.Pound: return value * _newton_per_lbf;
            }
            throw new ArgumentException("Invalid Force Conversion (FROM) unit");
        }
        public static double ToView(double value, ForceUnit to)
        {
            switch (to)
            {
                case ForceUnit.Newton: return value;
                case ForceUnit.Pound: return value / _newton_per_lbf;
            }
            throw new ArgumentException("Invalid Force Conversion (TO) unit");
        }
        public static string GetSymbol(ForceUnit u)
        {
            switch (u)
            {
                case ForceUnit.Newton: return "N";
                case ForceUnit.Pound: return "lbf";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Force unit");
        }

        /// <summary>
        /// This is declared as an extension method, so callers may write
        /// value.ToModel(LengthUnit.Inch). For example, 2 in gives 2 × 25.4 / 1000 = 0.0508 m, and
        /// 1 ft gives 12 × 25.4 / 1000 = 0.3048 m.
        /// </summary>
        public static double ToModel(this double value, LengthUnit from)
        {
            switch (from)
            {
                case LengthUnit.Meter: return value;
                case LengthUnit.Millimeter: return value / MmPerMeter;
                case LengthUnit.Inch: return value * MmPerInch / MmPerMeter;
                case LengthUnit.Foot: return value * InchPerFoot * MmPerInch / MmPerMeter;
            }
            throw new ArgumentException("Invalid Length Conversion (FROM) unit");
        }
        public static double ToView(this double value, LengthUnit to)
        {
            switch (to)
            {
                case LengthUnit.Meter: return value;
                case LengthUnit.Millimeter: return value * MmPerMeter;
                // For example, 0.0508 m gives 0.0508 × 1000 / 25.4 = 2 in.
                case LengthUnit.Inch: return value * MmPerMeter / MmPerInch;
                case LengthUnit.Foot: return value * MmPerMeter / MmPerInch / InchPerFoot;
            }
            throw new ArgumentException("Invalid Length Conversion (TO) unit");
        }
        public static string GetSymbol(LengthUnit u)
        {
            switch (u)
            {
                case LengthUnit.Inch: return "in";
                case LengthUnit.Foot: return "ft";
                case LengthUnit.Millimeter: return "mm";
                case LengthUnit.Meter: return "m";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol length unit");
        }
        public static string ToString(double value, LengthUnit unit, int precision = 2)
        {
            string format = string.Format("{{0:F{0}}} {{1}}", precision);
            return string.Format(format, ToView(value, unit), GetSymbol(unit));
        }

        /// <summary>
        /// Mass is converted first and length second, and the two factors multiply. For example, 10
        /// g-in gives 0.01 kg-in and then 0.01 × 0.0254 = 0.000254 kg·m.
        /// </summary>
        public static double ToModel(double value, MomentUnitPair from)
        {
            value = ToModel(value, from.massUnit);
            value = ToModel(value, from.lengthUnit);
            return value;
        }
        /// <summary>
        /// For example, 0.001 kg·m shown in g-in becomes 1 g·m and then 1 × 1000 / 25.4 ≈ 39.37
        /// g-in.
        /// </summary>
        public static double ToView(double value, MomentUnitPair to)
        {
            value = ToView(value, to.massUnit);
            value = ToView(value, to.lengthUnit);
            return value;
        }
        public static string GetSymbol(MomentUnitPair u)
        {
            // The symbols are joined with a hyphen, for example "g-in" or "kg-m".
            return GetSymbol(u.massUnit) + "-" + GetSymbol(u.lengthUnit);
        }
        public static string ToString(double value, MomentUnitPair unit, int precision = 2)
        {
            string format = string.Format("{{0:F{0}}} {{1}}", precision);
            return string.Format(format, ToView(value, unit), GetSymbol(unit));
        }

        public static double ToModel(double value, AngleUnit from)
        {
            switch (from)
            {
                case AngleUnit.Degree: return value * _radian_per_degree;
                case AngleUnit.Radian: return value;
            }
            throw new ArgumentException("Invalid Angle Conversion (FROM) unit");
        }
        public static double ToView(double value, AngleUnit to)
        {
            switch (to)
            {
                // Degrees are shifted by 360 and then reduced modulo 360, so -π/2 shows as 270 and
                // 3π as 180. C# % keeps the sign of its left operand, so inputs below -360° still
                // come out negative; for example, -450° gives -90.
                case AngleUnit.Degree: return (value / _radian_per_degree + 360) % 360;
                case AngleUnit.Radian: return value;
            }
            throw new ArgumentException("Invalid Angle Conversion (TO) unit");
        }
        public static string GetSymbol(AngleUnit u)
        {
            switch (u)
            {
                case AngleUnit.Degree: return "°";
                case AngleUnit.Radian: return "rad";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Angle unit");
        }
        public static string ToString(double value, AngleUnit unit, int precision = 2)
        {
            string format = string.Format("{{0:F{0}}} {{1}}", precision);
            return string.Format(format, ToView(value, unit), GetSymbol(unit));
        }

        public static double ToModel(double value, PressureUnit from)
        {
            switch(from) 
            {
                case PressureUnit.Pascal: return value;
                // For example, 2 bar gives 200000 Pa, and 1 psi gives 6894.8 Pa.
                case PressureUnit.Bar: return value * _pascal_per_bar;
                case PressureUnit.PoundPerSquareInch: return value * _pascal_per_psi;
            }
            throw new ArgumentException("Invalid Pressure Conversion (FROM) unit");
        }
        public static double ToView(double value, PressureUnit to)
        {
            switch(to) 
            {
                case PressureUnit.Pascal: return value;
                case PressureUnit.Bar: return value / _pascal_per_bar;
                case PressureUnit.PoundPerSquareInch: return value / _pascal_per_psi;
            }
            throw new ArgumentException("Invalid Pressure Conversion (TO) unit");
        }
        public static string GetSymbol(PressureUnit u)
        {
            switch (u)
            {
                case PressureUnit.Pascal: return "Pa";
                case PressureUnit.Bar: return "bar";
                case PressureUnit.PoundPerSquareInch: return "psi";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Pressure unit");
        }

        public static string GetSymbol(TemperatureUnit Units)
        {
            switch (Units)
            {
                case TemperatureUnit.K: return "K";
                case TemperatureUnit.Celsius: return "°C";
                case TemperatureUnit.Fahrenheit: return "°F";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Temperature unit");
        }
        /// <summary>
        /// The model stores kelvin. For example, 25 °C gives 298.15 K, and 32 °F gives (32 +
        /// 459.67) × 5/9 = 273.15 K.
        /// </summary>
        public static double ToModel(double value, TemperatureUnit from)
        {
            switch (from)
            {
                case TemperatureUnit.K      : return value;
                case TemperatureUnit.Celsius: return value + 273.15;
                case TemperatureUnit.Fahrenheit: return (value + 459.67) * 5.0/9.0;
            }
            throw new ArgumentException("Invalid temperature Conversion (FROM) unit");
        }
        public static double ToView(double value, TemperatureUnit to)
        {
            switch (to)
            {
                case TemperatureUnit.K      : return value;
                case TemperatureUnit.Celsius: return value - 273.15;
                // Fahrenheit passes through the Rankine scale. For example, 273.15 K × 9/5 =
                // 491.67 °R, and subtracting 459.67 gives 32 °F.
                case TemperatureUnit.Fahrenheit: return value * 9.0/5.0 - 459.67;
            }
            throw new ArgumentException("Invalid temperature Conversion (TO) unit");
        }

        public static string GetSymbol(TimeUnit Units)
        {
            switch (Units)
            {
                case TimeUnit.Seconds: return "sec";
                case TimeUnit.Minutes: return "minute";
                case TimeUnit.Hours: return "hr";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Time unit");
        }
        /// <summary>
        /// The model stores seconds. For example, 2 hours gives 2 × 3600 = 7200 s, and 1.5 minutes
        /// gives 90 s.
        /// </summary>
        public static double ToModel(double value, TimeUnit from)
        {
            switch (from)
            {
                case TimeUnit.Seconds: return value;
                case TimeUnit.Minutes: return value * _sec_per_minute;
                case TimeUnit.Hours: return value * _sec_per_hour;
            }
            throw new ArgumentException("Invalid Time Conversion (FROM) unit");
        }
        public static double ToView(double value, TimeUnit to)
        {
            switch (to)
            {
                case TimeUnit.Seconds: return value;
                case TimeUnit.Minutes: return value / _sec_per_minute;
                case TimeUnit.Hours: return value / _sec_per_hour;
            }
            throw new ArgumentException("Invalid Time Conversion (TO) unit");
        }

        public static string GetSymbol(VolumeUnit u)
        {
            switch (u)
            {
                case VolumeUnit.CubicMeter: return "m³";
                case VolumeUnit.Liters: return "L";
                case VolumeUnit.USGallons: return "gal";
            }
            throw new ArgumentException("Invalid ViewUnitsSymbol Volume unit");
        }
        public static double ToModel(double value, VolumeUnit from)
        {
            switch (from)
            {
                case VolumeUnit.CubicMeter: return value;
                case VolumeUnit.Liters: return value * _cubicMeter_per_Liter;
                // A US gallon is 231 cubic inches, and the inch-to-metre factor 0.0254 is cubed.
                // So 1 gal gives 231 × 0.0254³ ≈ 0.0037854 m³.
                case VolumeUnit.USGallons: return value * _cubicInches_per_gallon * Math.Pow(MmPerInch / MmPerMeter, 3);
            }
            throw new ArgumentException("Invalid Volume Conversion (FROM) unit");
        }
        public static double ToView(double value, VolumeUnit to)
        {
            switch (to)
            {
                case VolumeUnit.CubicMeter: return value;
                case VolumeUnit.Liters: return value / _cubicMeter_per_Liter;
                // This reverses the gallon factors in the opposite order. For example, 0.0037854
                // m³ gives about 1 gal, and 0.002 m³ shown in litres gives 2 L.
                case VolumeUnit.USGallons: return value / Math.Pow(MmPerInch / MmPerMeter, 3) / _cubicInches_per_gallon;
            }
            throw new ArgumentException("Invalid Volume Conversion (TO) unit");
        }
    }

}
