/*
 * Static helpers that turn text fields into numbers or enum values, and that read and write
 * comma-separated files in Common.SHIFT_JIS encoding. Every parser first trims NUL characters and
 * treats empty or whitespace input as missing. They differ in what missing or bad input yields:
 * null, a default, zero, or an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PELTERA.Stan
{
    public static class Util
    {
        private class Vector3D
        {
            public double X { get; private set; }
            public double Y { get; private set; }
            public double Z { get; private set; }
            public Vector3D() { }
            public Vector3D(double x, double y, double z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            public Vector3D(StanModel_Node nodeI, StanModel_Node nodeJ)
            {
                X = nodeJ.X - nodeI.X;
                Y = nodeJ.Y - nodeI.Y;
                Z = nodeJ.Z - nodeI.Z;
            }
            public Vector3D GetUnitVector()
            {
                var length = Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2) + Math.Pow(Z, 2));
                return new Vector3D(
                    this.X / length,
                    this.Y / length,
                    this.Z / length
                );
            }

            /// <summary>
            /// Compares components exactly, with no tolerance, so vectors that differ only by
            /// rounding count as different.
            /// </summary>
            public bool IsSameVector(Vector3D vector)
            {
                if (this.X == vector.X && this.Y == vector.Y && this.Z == vector.Z)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Behaves the same as Util.ReadCsv below.
            /// </summary>
            public static List<List<string>> ReadCsv(string filePath)
            {
                if (!File.Exists(filePath))
                {
                    return null;
                }
                var reads = new List<List<string>>();
                var lines = File
                    .ReadAllLines(filePath, Common.SHIFT_JIS)
                    .ToList();
                foreach (var line in lines)
                {
                    reads.Add(line.Split(Common.COMMA_CHAR).ToList());
                }
                return reads;
            }
        }

        /// <summary>
        /// Empty or whitespace text gives null; other text goes to double.Parse with the current
        /// culture, which throws on malformed input instead of returning null.
        /// </summary>
        public static double? ParseDoubleOrNull(string s)
        {
            s = s.Trim('\0');
            if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            return double.Parse(s);
        }

        public static int? ParseIntOrNull(string s)
        {
            s = s.Trim('\0');
            if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            return int.Parse(s);
        }

        /// <summary>
        /// Never throws on bad text: empty, whitespace or non-integer input all return defaultVal.
        /// </summary>
        public static int ParseIntOrDefault(string s, int defaultVal)
        {
            s = s.Trim('\0');
            if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s))
            {
                return defaultVal;
            }else if (!int.TryParse(s, out int parseInt))
            {
                return defaultVal;
            }
            else
            {
                return parseInt;
            }
        }

        /// <summary>
        /// Also requires the number to be a defined value of ENUM; for an enum with members 0 to 2,
        /// "3" returns defaultVal. The result is the int, not the enum.
        /// </summary>
        public static int ParseIntOrDefault<ENUM>(string s, int defaultVal) where ENUM : struct
        {
            s = s.Trim('\0');
            if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s))
            {
                return defaultVal;
            }
            else if (!int.TryParse(s, out int parseInt))
            {
                return defaultVal;
            }
            else if(!Enum.IsDefined(typeof(ENUM), parseInt))
            {
                return defaultVal;
            }
            else
            {
                return parseInt;
            }
        }

        /// <summary>
        /// Returns 0 for empty, whitespace or unparsable text, so a real zero cannot be told apart
        /// from a missing value.
        /// </summary>
        public static double ParseDoubleOrZero(string s)
        {
            s = s.Trim('\0');
            if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s))
            {
                return 0;
            }
            else if (!double.TryParse(s, out double parseDouble))
            {
                return 0;
            }
            else
            {
                return parseDouble;
            }
        }

        /// <summary>
        /// Enum.Parse throws for an unknown name, while a numeric string is accepted even if it
        /// matches no defined member.
        /// </summary>
        public static ENUM EnumParseFromStr<ENUM>(string s)
        {
            s = s.Trim('\0');
            return (ENUM)Enum.Parse(typeof(ENUM), s);
        }

        /// <summary>
        /// Fields are joined with Common.COMMA without quoting, and ReadCsv splits on
        /// Common.COMMA_CHAR, so rows survive a round trip only when no field contains the
        /// separator.
        /// </summary>
        public static void WriteCsv(string filePath, List<List<string>> csvDatas)
        {
            var rows = new List<string>();
            foreach(var csvData in csvDatas)
            {
                rows.Add(string.Join(Common.COMMA, csvData));
            }
            File.WriteAllLines(filePath, rows, Common.SHIFT_JIS);
        }

        /// <summary>
        /// Returns null when the file does not exist and an empty list for an empty file; each line
        /// becomes one row split on Common.COMMA_CHAR, with no special handling of quotes.
        /// </summary>
        public static List<List<string>> ReadCsv(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            var reads = new List<List<string>>();
            var lines = File
                .ReadAllLines(filePath, Common.SHIFT_JIS)
                .ToList();
            foreach(var line in lines)
            {
                reads.Add(line.Split(Common.COMMA_CHAR).ToList());
            }
            return reads;
        }
    }
}
