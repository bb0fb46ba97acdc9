using System.Collections.Generic;

namespace MimeRia.Infrastructure.bribeLioSharedServices.UOM
{
    /// <summary>A unit of length.</summary>
    public class UOM
    {
        private static readonly Dictionary<string, double> millimetres = new Dictionary<string, double>();

        public static readonly UOM inch = new UOM("inch", 25.4);
        public static readonly UOM millimeter = new UOM("millimeter", 1);

        private UOM(string name, double sizeInMillimetres)
        {
            Name = name;
            millimetres[name] = sizeInMillimetres;
        }

        public string Name { get; private set; }

        /// <summary>The size of the named unit in millimetres.</summary>
        internal static double Size(string name)
        {
            return millimetres[name];
        }
    }

    /// <summary>Converts lengths between units.</summary>
    public class UnitConversion
    {
        private static readonly UnitConversion instance = new UnitConversion();

        public static UnitConversion GetInstance()
        {
            return instance;
        }

        /// <summary>The value, given in the unit named fromUnit, in the unit named toUnit.</summary>
        public double Convert(double value, string fromUnit, string toUnit)
        {
            return value * UOM.Size(fromUnit) / UOM.Size(toUnit);
        }
    }

    /// <summary>Reads lengths written as feet-inches-sixteenths.</summary>
    public class StringDimenConvert
    {
        private static readonly StringDimenConvert instance = new StringDimenConvert();

        public static StringDimenConvert GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Feet-inches-sixteenths text as inches, e.g. "12-03-08" gives "147.5"; missing trailing
        /// parts count as zero, and text that is not such a length gives "0". The unit is not used.
        /// </summary>
        public string ParseFootInchSixteenthsToInches(string text, string unit)
        {
            double[] inchesPerPart = { 12, 1, 1.0 / 16 };
            string[] parts = text.Split('-');
            double inches = 0;
            double part;
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 2 || !double.TryParse(parts[i], out part))
                    return "0";
                inches += part * inchesPerPart[i];
            }
            return inches.ToString();
        }

        /// <summary>The same reading, for lengths shown in the grids.</summary>
        public string ParseFootInchSixTeenthsToInches_FromPMD(string text, string unit)
        {
            return ParseFootInchSixteenthsToInches(text, unit);
        }
    }
}
