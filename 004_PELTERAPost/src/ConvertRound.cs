/*
 * Rounds a double to a given number of decimals by one of three modes, then formats it with
 * exactly that many decimals. ToString and ToStringN share the same rounding switch and differ
 * only in the format string.
 */
using System;

namespace PELTERA.Post
{
    /// <summary>
    /// 文字列変換前の丸め処理クラス
    /// </summary>
    public static class ConvertRound
    {
        /// <summary>
        /// 丸め状態モード
        /// </summary>
        public enum RoundType
        {
            ROUND = 0,  // 四捨五入
            UP = 1,  // 切り上げ
            DOWN = 2,  // 切り捨て
        }

        /// <summary>
        /// 浮動小数を指定した位の丸め処理を行い文字列に変換する
        /// </summary>
        /// <param name="rValue">対象浮動小数値</param>
        /// <param name="digits">丸めを行う桁数</param>
        /// <param name="roundType">丸め状態モード</param>
        /// <returns>文字列</returns>
        public static string ToString(double rValue, int digits, RoundType roundType = RoundType.ROUND) {
            // Scale factor for UP and DOWN: with digits 2, d is 100, so 1.234 becomes 123.4 before
            // Ceiling or Floor and is divided back.
            double d = System.Math.Pow(10, digits);
            double r;
            switch (roundType) {
                case RoundType.ROUND:
                    // Midpoints go away from zero, so 2.5 with digits 0 gives 3 and -2.5 gives -3;
                    // Math.Round throws unless digits is 0 to 15.
                    r = System.Math.Round(rValue, digits, MidpointRounding.AwayFromZero);
                    break;
                case RoundType.UP:
                    r = System.Math.Ceiling(rValue * d) / d;
                    break;
                case RoundType.DOWN:
                    // Floor goes toward negative infinity: -1.25 with digits 1 gives Floor(-12.5)
                    // = -13, so -1.3.
                    r = System.Math.Floor(rValue * d) / d;
                    break;
                default:
                    // Unnamed modes fall back to the same flooring as DOWN.
                    r = System.Math.Floor(rValue * d) / d;
                    break;
            }

            // The F format prints exactly digits decimals, so 1.2 with digits 2 prints 1.20.
            return r.ToString(string.Format("F{0}", digits));
        }

        /// <summary>
        /// 浮動小数を指定した位の丸め処理を行い文字列に変換する
        /// </summary>
        /// <param name="rValue">対象浮動小数値</param>
        /// <param name="digits">丸めを行う桁数</param>
        /// <param name="roundType">丸め状態モード</param>
        /// <returns>文字列</returns>
        public static string ToStringN(double rValue, int digits, RoundType roundType = RoundType.ROUND) {
            double d = System.Math.Pow(10, digits);
            double r;
            switch (roundType) {
                case RoundType.ROUND:
                    r = System.Math.Round(rValue, digits, MidpointRounding.AwayFromZero);
                    break;
                case RoundType.UP:
                    r = System.Math.Ceiling(rValue * d) / d;
                    break;
                case RoundType.DOWN:
                    r = System.Math.Floor(rValue * d) / d;
                    break;
                default:
                    r = System.Math.Floor(rValue * d) / d;
                    break;
            }

            // The N format adds culture group separators, such as 12,345.6.
            return r.ToString(string.Format("N{0}", digits));
        }
    }
}
