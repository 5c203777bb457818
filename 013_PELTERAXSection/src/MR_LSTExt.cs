/*
 * Formats doubles as text with two decimal places, returning Common.EMPTY when a nullable value
 * has none.
 */
using System;

namespace PELTERA.XSection
{
    internal static class MR_LSTExt
    {

        /// <summary>
        /// 数値(小数)の文字列に変換します。
        /// </summary>
        /// <returns>変換された文字列。入力値がnullの場合はString.Empty</returns>
        public static string ToStrUnit(this Nullable<double> val)
        {
            if (!val.HasValue)
            {
                return Common.EMPTY;
            }

            // Rounds to two places: 3.456 yields "3.46" and 2 yields "2.00".
            return $"{val.Value:0.00}";
        }

        public static string ToStrUnit(this double val)
        {
            // Uses the same format as the nullable overload, so both give matching text.
            return $"{val:0.00}";
        }
    }
}
