/*
 * Static helper routines for a structural calculation: rounding at a decimal place or to a power
 * of ten, steel and concrete constants and allowable stresses, rectangle and circle section
 * properties, slab and wall stiffness values, mapping load-case names to eLoadCase values and
 * back, seismic coefficients, choosing connection hardware from a force, and wind-zone symbols
 * with their signs. The class has no instance fields. Its tables are static read-only fields, and
 * GetSectionNameNumber is the one method that changes a collection: the dictionary its caller
 * passes in. Several methods build on each other. The slab and wall stiffness routines round with
 * ToRoundUp, the steel compressive stress uses the critical slenderness ratio, and the brace
 * hardware chooser falls back to the column ladder.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// Every member is static, so callers use it through the class name, and ES and the lookup
    /// tables are shared by all of them.
    /// </summary>
    public class NrCalcUtility
    {
        #region 鋼材のヤング係数
        /// <summary>
        /// 鋼材のヤング係数
        /// </summary>
        private const double ES = 205000;   //N/mm2
        #endregion

        private const double EPS = 0.0001;

		/// <summary>
		/// Keys are the labels GetMetalColumnTopBot writes to MetalName, and each value equals the
		/// Ta it assigns with that label, so a label can be turned back into its capacity here;
		/// (いa) with 0.00 is the one entry that method never picks.
		/// </summary>
		public static readonly Dictionary<string, double> ColumnBearingForceDic = new Dictionary<string, double>()
		{
			{"(いa)",0.00},
			{"(いb)",1.08},
			{"(ろb)",3.38},
			{"(ろa)",3.81},
			{"(はa)",5.07},
			{"(はb)",5.88},
			{"(に)",7.50},
			{"(ほ)",8.50},
			{"(へ)",10.00},
			{"(と)",15.00},
			{"(ち)",20.00},
			{"(り)",25.00},
			{"(ぬ)",30.00},
			{"(ちx2)",40.00},
			{"(りx2)",50.00},
		};

		/// <summary>
		/// 鉛直ブレースの金物耐力
		/// </summary>
		public static readonly Dictionary<string, double> GirderBearingForceDic = new Dictionary<string, double>()
		{
			{"(1)",10.10},
			{"(2)",15.90},
			{"(3)",10.10},
			{"(4)",15.90},
			{"(5)",7.50},
			{"(6)",8.50},
		};

        /// <summary>
        /// デフォルトの数値求められた数値の桁数
        /// </summary>
        public const double EqualityTolerence = double.Epsilon;


        /// <summary>
        /// ラーメン構造
        /// </summary>
        public static readonly Dictionary<string, eMetal> PortalFrameDic = new Dictionary<string, eMetal>()
        {
            { "柱頭",eMetal.PortalFrameColumnTop},
            { "柱脚",eMetal.PortalFrameColumnBot},
            { "梁",eMetal.PortalFrameGirder},
        };

        /// <summary>
        /// 四捨五入
        /// </summary>
        /// <param name="val">元値</param>
        /// <param name="digits">小数第一位</param>
        /// <returns>四捨五入された値</returns>
        public static double ToHalfAjust(double val, int digits)
        {
            // Rounds half away from zero by scaling with 10^digits: 1.25 with digits 1 becomes
            // floor(12.5 + 0.5) / 10 = 1.3, and -1.25 becomes ceiling(-12.5 - 0.5) / 10 = -1.3.
            // Zero takes the else branch and stays zero, and negative digits round to tens,
            // hundreds and so on. A value whose scaled form is not exact in binary can land just
            // below the half and round down.
            var pow = Math.Pow(10, digits);
            if (0 < val)
                return Math.Floor(val * pow + 0.5) / pow;
            else
                return Math.Ceiling(val * pow - 0.5) / pow;
        }

        /// <summary>
        /// 端数切り上げ関数
        /// </summary>
        /// <param name="val">元値</param>
        /// <param name="digits">小数第一位</param>
        /// <returns>切り上げされた値</returns>
        public static double ToRoundUp(double val, int digits)
        {
            // Rounds away from zero, not toward positive infinity: 1.21 with digits 1 gives
            // ceiling(12.1) / 10 = 1.3, and -1.21 gives floor(-12.1) / 10 = -1.3. The slab and
            // wall stiffness methods call it with digits 10, so their results move up only at the
            // tenth decimal place.
            var pow = Math.Pow(10, digits);
            if (val < 0)
                return Math.Floor(val * pow) / pow;
            else
                return Math.Ceiling(val * pow) / pow;
        }

        /// <summary>
        /// 端数切り下げ関数
        /// </summary>
        /// <param name="val">元値</param>
        /// <param name="digits">小数第一位</param>
        /// <returns>切り下げされた値</returns>
        public static double ToRoundDown(double val, int digits)
        {
            // Truncates toward zero: 1.29 with digits 1 gives floor(12.9) / 10 = 1.2, and -1.29
            // gives ceiling(-12.9) / 10 = -1.2.
            var pow = Math.Pow(10, digits);
            if (0 < val)
                return Math.Floor(val * pow) / pow;
            else
                return Math.Ceiling(val * pow) / pow;
        }

        /// <summary>
        /// 端数切り上げしてint値を返す(int(ceiling(val / 10) * 10)と同等)
        /// </summary>
        /// <param name="val">元値</param>
        /// <param name="digits"></param>
        /// <returns>切り上げされた値</returns>
        public static int ToRoundUpInt(double val, int digits)
        {
            // Unlike ToRoundUp, digits here picks a power of ten to round to, not a decimal place:
            // 123.4 with digits 1 gives ceiling(12.34) * 10 = 130, and with digits 0 it gives 124.
            // Ceiling moves negatives toward zero, so -123 with digits 1 becomes -120.
            var pow = Math.Pow(10, digits);
            return (int)(Math.Ceiling(val / pow) * pow);
        }

        /// <summary>
        /// 端数切り下げしてint済みを返す(int(floor(val / 10) * 10)と同等)
        /// </summary>
        /// <param name="val">元値</param>
        /// <param name="digits"></param>
        /// <returns>切り下げされた値</returns>
        public static int ToRoundDownInt(double val, int digits)
        {
            var pow = Math.Pow(10, digits);
            // Same scaling as ToRoundUpInt but with floor, which moves toward negative infinity:
            // 123.4 with digits 1 gives 120, while -123 gives floor(-12.3) * 10 = -130.
            return (int)(Math.Floor(val / pow) * pow);
        }

        /// <summary>
        /// 横弾性係数G
        /// </summary>
        /// <param name="E">ヤング係数</param>
        /// <param name="poissonRatio">ポアソン比</param>
        /// <returns>横弾性係数G</returns>
        public static double Calc_G(double E, double poissonRatio)
        {
            // The result is E / 15 rounded up at the first decimal place, so E = 205000 gives
            // 13666.67, rounded up to 13666.7.
            return ToRoundUp(E / 15, 1);
        }

        /// <summary>
        /// コンクリートのヤング係数Ec(短期)
        /// </summary>
        /// <param name="gamma">コンクリートの気乾単位体積重量</param>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>コンクリートのヤング係数Ec</returns>
        public static double Calc_Ec(double gamma, double Fc)
        {
            //コンクリートのヤング係数Ec(短期)
            return 3.35 * Math.Pow(10, 4) * Math.Pow(gamma / 24, 2) * Math.Pow((Fc / 60), 1d / 3d);
        }

        /// <summary>
        /// 鋼材とコンクリートのヤング係数比を求める
        /// </summary>
        /// <param name="gamma">コンクリートの気乾単位体積重量</param>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>鋼材とコンクリートのヤング係数比</returns>
        public static double GetYoungModulusRatioSteelRc(double gamma, double Fc)
        {
            // Divides ES by Calc_Ec, which scales 3.35 × 10^4 by (gamma / 24)^2 and the cube root
            // of Fc / 60. For gamma = 23 and Fc = 24 that is about 33500 × 0.918 × 0.737 ≈ 22670,
            // giving a ratio near 9.04. Fc = 0 makes Ec zero and the ratio infinite, and a
            // negative Fc gives NaN.
            var Ec = Calc_Ec(gamma, Fc);
            return ES / Ec;
        }

        /// <summary>
        /// コンクリートの長期短期許容圧縮応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>コンクリートの長期許容圧縮応力度N/mm2</returns>
        public static double Calc_fc_long(double Fc)
        {
            // The long-term value is one third of Fc, so Fc = 24 gives 8.
            return Fc / 3;
        }

        /// <summary>
        /// コンクリートの長期短期許容圧縮応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>コンクリートの短期許容圧縮応力度N/mm2</returns>
        public static double Calc_fc_short(double Fc)
        {
            // Built on the long-term value, so the two stay in a fixed 2:1 ratio (Fc = 24 gives
            // 16); a change to Calc_fc_long carries over here.
            return 2 * Calc_fc_long(Fc);
        }

        /// <summary>
        /// コンクリートの長期短期許容せん断応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>コンクリートの長期許容せん断応力度N/mm2</returns>
        public static double Calc_fs_long(double Fc)
        {
            double fs = 0;
            // The method returns the smaller of Fc / 30 and 0.5 + Fc / 100, and the two meet near
            // Fc = 21.4. For Fc = 24, t1 = 0.8 and t2 = 0.74, so 0.74 is returned. For Fc = 18, t1
            // = 0.6 and t2 = 0.68, so 0.6 is returned. On a tie t2 is taken, which is the same
            // value.
            double t1 = Fc / 30;
            double t2 = 0.5 + Fc / 100;

            if (t2 > t1)
            {
                fs = t1;
            }
            else
            {
                fs = t2;
            }
            return fs;
        }

        /// <summary>
        /// コンクリートの長期短期許容せん断応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>コンクリートの短期許容せん断応力度N/mm2</returns>
        public static double Calc_fs_short(double Fc)
        {
            // The short-term value is 1.5 times the long-term one, so Fc = 24 gives 1.5 × 0.74 =
            // 1.11.
            return 1.5 * Calc_fs_long(Fc);
        }

        /// <summary>
        /// 軽量コンクリートの長期短期許容せん断応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>軽量コンクリートの長期許容せん断応力度N/mm2</returns>
        public static double Calc_fs_light_long(double Fc)
        {
            // The 0.9 factor is applied on top of the normal-concrete long-term value: Fc = 24
            // gives 0.9 × 0.74 = 0.666.
            return 0.9 * Calc_fs_long(Fc);
        }

        /// <summary>
        /// 軽量コンクリートの長期短期許容せん断応力度の算出
        /// </summary>
        /// <param name="Fc">コンクリートの設計基準強度N/mm2</param>
        /// <returns>軽量コンクリートの短期許容せん断応力度N/mm2</returns>
        public static double Calc_fs_light_short(double Fc)
        {
            // Reduces the short-term value by the same 0.9, so it stays 1.5 times
            // Calc_fs_light_long: Fc = 24 gives 0.9 × 1.11 = 0.999.
            return 0.9 * Calc_fs_short(Fc);
        }

        /// <summary>
        /// 矩形断面の断面二次モーメントIx
        /// </summary>
        /// <param name="x">矩形の長辺長さ</param>
        /// <param name="y">矩形の短辺長さ</param>
        /// <returns>矩形断面の断面二次モーメントIx</returns>
        public static double Calc_RectIx(double x, double y)
        {
            // Orders the sides so that b is the longer and a the shorter whatever the argument
            // order, which keeps a / b at most 1 in the correction term below.
            var b = Math.Max(x, y);
            var a = Math.Min(x, y);

            // Computes (1/3) b a^3 (1 - 192 a / (π^5 b) tanh(π b / 2a)), which has the form of the
            // leading-term series for the torsion constant of a solid rectangle; 192 / π^5 is
            // about 0.627. For a 100 × 100 square, tanh(π/2) ≈ 0.917 and the bracket is about
            // 0.424, giving roughly 1.415 × 10^7. For a long thin strip, tanh tends to 1 and the
            // bracket to 1 - 0.627 a / b.
            return (1.0 / 3.0) * b* Math.Pow(a, 3) *
            (1 - (192.0 * a / (Math.Pow(Math.PI, 5)* b)) 
                * Math.Tanh(Math.PI * b / (2.0 * a)));
        }

        /// <summary>
        /// 矩形断面の断面二次モーメントIy
        /// </summary>
        /// <param name="b">矩形の長辺長さ</param>
        /// <param name="h">矩形の短辺長さ</param>
        /// <returns>矩形断面の断面二次モーメントIx(cm4)</returns>
        public static double Calc_RectIy(double b, double h)
        {
            // b h^3 / 12 with h the side that is cubed: b = 200 and h = 100 give 200 × 10^6 / 12 ≈
            // 1.667 × 10^7.
            return b * Math.Pow(h, 3) / 12;
        }
        /// <summary>
        /// 矩形断面の断面二次モーメントIz
        /// </summary>
        /// <param name="b">矩形の短辺長さ</param>
        /// <param name="h">矩形の長辺長さ</param>
        /// <returns>矩形断面の断面二次モーメントIx(cm4)</returns>
        public static double Calc_RectIz(double b, double h)
        {
            // Same rectangle as Calc_RectIy with the roles swapped, so b is cubed: b = 200 and h =
            // 100 give 100 × 8 × 10^6 / 12 ≈ 6.667 × 10^7.
            return h * Math.Pow(b, 3) / 12;
        }
        /// <summary>
        /// 矩形断面の断面係数Zy
        /// </summary>
        /// <param name="b">矩形の長辺長さ</param>
        /// <param name="h">矩形の短辺長さ</param>
        /// <returns>矩形断面の断面係数Zy</returns>
        public static double Calc_RectZy(double b, double h)
        {
            // Dividing Iy by the half depth h / 2 reduces to b h^2 / 6, so b = 200 and h = 100
            // give about 3.333 × 10^5; h = 0 makes this 0 / 0 and returns NaN.
            return Calc_RectIy(b, h) / (h / 2);
        }

        /// <summary>
        /// 矩形断面の断面係数Zz
        /// </summary>
        /// <param name="b">矩形の短辺長さ</param>
        /// <param name="h">矩形の長辺長さ</param>
        /// <returns>矩形断面の断面係数Zx</returns>
        public static double Calc_RectZz(double b, double h)
        {
            // Dividing Iz by b / 2 reduces to h b^2 / 6, so b = 200 and h = 100 give about 6.667 ×
            // 10^5; b = 0 returns NaN.
            return Calc_RectIz(b, h) / (b / 2);
        }

        /// <summary>
        /// 断面係数i
        /// </summary>
        /// <param name="area">断面積</param>
        /// <param name="I">断面二次モーメント</param>
        /// <returns>断面係数i</returns>
        public static double Calc_i(double area, double I)
        {
            return Math.Sqrt(I / area);
        }

        /// <summary>
        /// 円筒断面の断面二次モーメントI
        /// </summary>
        /// <param name="diameter">直径</param>
        /// <returns>円筒断面の断面二次モーメントI</returns>
        public static double Calc_CircleI(double diameter)
        {
            // π d^4 / 64 for a solid circle of the given diameter, so d = 100 gives about 4.909 ×
            // 10^6.
            return Math.PI * Math.Pow(diameter, 4) / 64;
        }

        /// <summary>
        /// 鋼材の長期短期許容圧縮応力度の算出
        /// </summary>
        /// <param name="F">鋼材の基準強度</param>
        /// <param name="lambda">最小の細長比</param>
        /// <returns>鋼材の許容圧縮応力度</returns>
        public static double Calc_SteelAllowableCompressiveStress(double F, double lambda)
        {
            var fc = 0.0;
            // Lamda is the critical slenderness ratio for F, and A is the square of the member
            // slenderness over it. The branch switches at lambda = Lamda.
            var Lamda = Calc_CriticalSlendernessRatio(F);
            var A = Math.Pow(lambda / Lamda, 2);

            if(lambda <= Lamda)
            {
                var v = 3.0 / 2.0 + 2.0 / 3.0 * A;
                // Inelastic range. For F = 235, Lamda ≈ 119.8, so lambda = 60 gives A ≈ 0.251 and
                // v ≈ 1.667. Then fc ≈ 0.900 × 235 / 1.667 ≈ 126.8. At lambda = 0 this becomes F /
                // 1.5.
                fc = (1 - 0.4 * A) * F / v;
            }
            else
            {
                // Elastic range, falling with the square of slenderness: F = 235 and lambda = 200
                // give A ≈ 2.79 and fc ≈ 0.277 × 235 / 2.79 ≈ 23.4. At lambda = Lamda, A = 1 and
                // both branches give 0.277 F, so the result is continuous across the switch.
                fc = 0.277 * F / A;
            }
            return fc;
        }

        /// <summary>
        /// 限界細長比Λ
        /// </summary>
        /// <param name="F">鋼材の基準強度</param>
        /// <returns>限界細長比Λ</returns>
        public static double Calc_CriticalSlendernessRatio(double F)
        {
            // sqrt(π^2 ES / (0.6 F)): F = 235 gives sqrt(9.87 × 205000 / 141) ≈ 119.8, and a
            // larger F gives a smaller ratio. F = 0 gives infinity, which sends every lambda into
            // the first branch of the caller with A = 0.
            return Math.Sqrt(Math.Pow(Math.PI, 2) * ES / (0.6 * F));
        }

        /// <summary>
        /// 引数の漢字から柱(1)や梁(2)に判別するためのメソッド
        /// </summary>
        /// <param name="memberComponents">手入力の引数</param>
        /// <returns>引数の漢字から柱(1)や梁(2)に判別した値</returns>
        public static int JudgeColumnGirderBrace(List<string> memberComponents)
        {
            var ColumnBraceNo = 1;

            // Only the first character of the third list entry is looked at: "N" keeps 1 and
            // anything else gives 2. A list with fewer than three entries, or an empty third
            // entry, makes the indexer or Substring throw ArgumentOutOfRangeException, and a null
            // entry throws NullReferenceException.
            if (memberComponents[2].Substring(0, 1) != "N")
            {
                ColumnBraceNo = 2;
            }
            return ColumnBraceNo;
        }

        /// <summary>
        /// ダミー鋼材の判別
        /// </summary>
        /// <param name="sectioName">断面名</param>
        /// <returns>ダミー鋼材フラグ</returns>
        public static bool JudgeDummyMember(string sectioName)
        {
            var flag = false;
            return flag;
        }

        #region 未使用メソッド
        /// <summary>
        /// 始点(x1,y1)と終点(x2,y2)が与えられ、x座標に対する線形補完によるxにおけるyの値を求めます。
        /// </summary>
        /// <param name="x1">始点のx座標</param>
        /// <param name="x2">終点のx座標</param>
        /// <param name="y1">始点のy座標</param>
        /// <param name="y2">終点のy座標</param>
        /// <param name="x">与えられたx座標</param>
        /// <returns>線形補完による値</returns>
        public static double Calc_LinearInterpolation(double x1, double x2, double y1, double y2, double x)
        {
            // Straight-line formula through (x1, y1) and (x2, y2), also applied to x outside that
            // span: x1 = 0, x2 = 10, y1 = 0, y2 = 5 and x = 4 give 2. Equal x1 and x2 divide by
            // zero and produce infinity or NaN instead of throwing.
            return y1 + (y2 - y1) / (x2 - x1) * (x - x1);
        }
        #endregion

        #region 床の剛性計算
        /// <summary>
        /// h and w are divided by 1000 and E multiplied by 1000 before use. The limit factor is 150
        /// when horizontalNo is 5 to 8 and 120 for every other number. The table value comes from
        /// GetSlabAllowableShearStressByLength, so an unlisted horizontalNo gives a stiffness of 0.
        /// </summary>
        public static double CalcSlabSectionProperty(int horizontalNo, double h, double w, double E)
        {
            double limit = 150;
            // 鉛直部材の断面サイズ換算係数 
            double Le = h / 1000; 	
            // 根本部分の断面幅 
            double b = w / 1000; 	
            // ヤング係数 
            double Ed = E * 1000;
            if (horizontalNo < 5 || horizontalNo > 8)
            {
                limit = 120;
            }

            // Computes value × b × limit × sqrt(Le^2 + b^2) / (Ed × Le), rounded up at the tenth
            // decimal place. With horizontalNo = 5 (3.92, limit 150), h = w = 1000 and E = 1, this
            // is 3.92 × 150 × 1.414 / 1000 ≈ 0.8316. h = 0 makes Le zero and the result infinite
            // or NaN.
            return ToRoundUp((GetSlabAllowableShearStressByLength(horizontalNo) * b * limit * Math.Sqrt(Le * Le + b * b) / (Ed * Le)), 10);
        }

        /// <summary>
        /// Fixed lookup of one value for each horizontalNo from 1 to 29. Several numbers share a
        /// value; 1 and 17 are one example. Zero, negative and larger numbers fall through to 0,
        /// and CalcSlabSectionProperty carries that into a zero result.
        /// </summary>
        public static double GetSlabAllowableShearStressByLength(int horizontalNo)
        {
            double result = 0.0;

            // 許容曲げ応力度の取得 
            if (horizontalNo == 1)
            {
                result = 1.96;
            }
            else if (horizontalNo == 2)
            {
                result = 1.37;
            }
            else if (horizontalNo == 3)
            {
                result = 3.14;
            }
            else if (horizontalNo == 4)
            {
                result = 2.2;
            }
            else if (horizontalNo == 5)
            {
                result = 3.92;
            }
            else if (horizontalNo == 6)
            {
                result = 2.74;
            }
            else if (horizontalNo == 7)
            {
                result = 7.84;
            }
            else if (horizontalNo == 8)
            {
                result = 3.53;
            }
            else if (horizontalNo == 9)
            {
                result = 0.59;
            }
            else if (horizontalNo == 10)
            {
                result = 0.39;
            }
            else if (horizontalNo == 11)
            {
                result = 0.71;
            }
            else if (horizontalNo == 12)
            {
                result = 0.47;
            }
            else if (horizontalNo == 13)
            {
                result = 0.76;
            }
            else if (horizontalNo == 14)
            {
                result = 0.51;
            }
            else if (horizontalNo == 15)
            {
                result = 1.37;
            }
            else if (horizontalNo == 16)
            {
                result = 0.98;
            }
            else if (horizontalNo == 17)
            {
                result = 1.96;
            }
            else if (horizontalNo == 18)
            {
                result = 1.37;
            }
            else if (horizontalNo == 19)
            {
                result = 0.39;
            }
            else if (horizontalNo == 20)
            {
                result = 0.2;
            }
            else if (horizontalNo == 21)
            {
                result = 0.29;
            }
            else if (horizontalNo == 22)
            {
                result = 0.59;
            }
            else if (horizontalNo == 23)
            {
                result = 0.98;
            }
            else if (horizontalNo == 24)
            {
                result = 0.35;
            }
            else if (horizontalNo == 25)
            {
                result = 0.71;
            }
            else if (horizontalNo == 26)
            {
                result = 1.18;
            }
            else if (horizontalNo == 27)
            {
                result = 0.47;
            }
            else if (horizontalNo == 28)
            {
                result = 0.94;
            }
            else if (horizontalNo == 29)
            {
                result = 1.57;
            }
            else
            {
                result = 0;
            }
            return result;
        }
        #endregion

        #region 壁の剛性計算
        /// <summary>
        /// w and L are divided by 1000 and E multiplied by 1000. Then 12.5 × Le^2 / Ed ×
        /// wallMagnification × b × 1.96 is rounded up at the tenth decimal place. With w = L =
        /// 1000, E = 1 and wallMagnification = 1, the result is 12.5 × 0.001 × 1.96 = 0.0245. A
        /// zero wallMagnification gives 0.
        /// </summary>
        public static double CalcWallSectionProperty(double wallMagnification, double w, double L, double E)
        {
            // 根本部分の断面幅 
            double b = w / 1000;
            // 鉛直部材の断面サイズ換算係数 
            double Le = L / 1000;
            // ヤング係数 
            double Ed = E * 1000;
            return ToRoundUp((12.5 * (Le * Le / Ed) * wallMagnification * b * 1.96), 10);
        }

        public static double CalcWallSectionPropertyAy(double Iz, double B)
        {
            // Solving Iz = B d^3 / 12 for d gives d = (12 Iz / B)^(1/3), so the result is B × d,
            // the area of a rectangle of width B with that second moment; Iz = 1 and B = 12 give d
            // = 1 and a result of 12. A negative Iz / B gives NaN, because Math.Pow returns NaN
            // for a negative base with a fractional exponent.
            return ToRoundUp(B * Math.Pow((12 * Iz) / B, 1d / 3d), 10);
        }

        /// <summary>
        /// Returns false when a wall misses a minimum width or a minimum L / w ratio. The limits
        /// depend on which magnifications are positive: both, width 900 and ratio 5; brace only,
        /// 900 and 3.5; panel only, 600 and 5. When neither is positive no check runs and the
        /// result stays true.
        /// </summary>
        public static bool CheckBearingWallLimit(double BraceMagnification, double PanelMagnification, double w, double L)
        {
            bool result = true;
            // Ratio of L to w: w = 910 and L = 2730 give 3, which fails the brace-only limit of
            // 3.5. The width test runs first in each branch, so a narrow w decides the result
            // before this ratio matters.
            double a = L / w;
            if (BraceMagnification > 0 && PanelMagnification > 0)
            {
                if (w < 900)
                {
                    result = false;
                }
                else if (a < 5)
                {
                    result = false;
                }
            }
            else if (BraceMagnification > 0)
            {
                if (w < 900)
                {
                    result = false;
                }
                else if (a < 3.5)
                {
                    result = false;
                }
            }
            else if (PanelMagnification > 0)
            {
                if (w < 600)
                {
                    result = false;
                }
                else if (a < 5)
                {
                    result = false;
                }
            }
            return result;
        }
        #endregion

        #region 荷重ケース
        public static eLoadCase GeteAnalysisCase(StanModel model, int icase)
        {
            eLoadCase loadCase = eLoadCase.NotLoadCase;
            // First throws InvalidOperationException when no case has No equal to icase. If
            // several cases match, only the first is classified.
            StanModel_Calculation_Case temp = model.CalculationCases.First(p => p.No == icase);
            // Order matters here. Long-term snow is tested before plain long-term, and any
            // remaining name containing 雪 becomes ShortSnow before the wind and seismic tests run,
            // so a name holding both 雪 and 風 counts as snow. Direction tests accept half-width X+
            // and X- as well as the full-width strings written here. A name that passes no test
            // stays NotLoadCase.
            if (temp.Name.Contains("長期") && temp.Name.Contains("雪"))
            {
                loadCase = eLoadCase.LongSnow;
            }
            else if (temp.Name.Contains("長期"))
            {
                loadCase = eLoadCase.Long;
            }
            else if (temp.Name.Contains("雪"))
            {
                loadCase = eLoadCase.ShortSnow;
            }
            else if (temp.Name.Contains("風") && (temp.Name.Contains("X+") || temp.Name.Contains("Ｘ＋")))
            {
                loadCase = eLoadCase.ShortWindX_Plus;
            }
            else if (temp.Name.Contains("風") && (temp.Name.Contains("X-") || temp.Name.Contains("Ｘー")))
            {
                loadCase = eLoadCase.ShortWindX_Minus;
            }
            else if (temp.Name.Contains("風") && (temp.Name.Contains("Y+") || temp.Name.Contains("Ｙ＋")))
            {
                loadCase = eLoadCase.ShortWindY_Plus;
            }
            else if (temp.Name.Contains("風") && (temp.Name.Contains("Y-") || temp.Name.Contains("Ｙー")))
            {
                loadCase = eLoadCase.ShortWindY_Minus;
            }
            else if (temp.Name.Contains("地震") && (temp.Name.Contains("X+") || temp.Name.Contains("Ｘ＋")))
            {
                loadCase = eLoadCase.ShortSeismicX_Plus;
            }
            else if (temp.Name.Contains("地震") && (temp.Name.Contains("X-") || temp.Name.Contains("Ｘー")))
            {
                loadCase = eLoadCase.ShortSeismicX_Minus;
            }
            else if (temp.Name.Contains("地震") && (temp.Name.Contains("Y+") || temp.Name.Contains("Ｙ＋")))
            {
                loadCase = eLoadCase.ShortSeismicY_Plus;
            }
            else if (temp.Name.Contains("地震") && (temp.Name.Contains("Y-") || temp.Name.Contains("Ｙー")))
            {
                loadCase = eLoadCase.ShortSeismicY_Minus;
            }
            return loadCase;
        }

        public static string GetAnalysisName(eLoadCase loadCase, List<StanModel_Calculation_Case> calc)
        {
            // Reverse lookup: returns the first case name that fits loadCase, using the same
            // substrings as GeteAnalysisCase. The long-term and snow predicates exclude each
            // other, so plain long-term and short-term snow do not pick up the long-term snow
            // case. First throws InvalidOperationException when no name fits. A loadCase without a
            // branch, such as NotLoadCase, returns an empty string.
            string name = string.Empty;
            if (loadCase == eLoadCase.Long)
            {
                name = calc.First(p => (p.Name.Contains("長期")) && !(p.Name.Contains("雪"))).Name;
            }
            else if (loadCase == eLoadCase.LongSnow)
            {
                name = calc.First(p => (p.Name.Contains("長期")) && (p.Name.Contains("雪"))).Name;
            }
            else if (loadCase == eLoadCase.ShortSnow)
            {
                name = calc.First(p => (p.Name.Contains("雪")) && !(p.Name.Contains("長期"))).Name;
            }
            else if (loadCase == eLoadCase.ShortWindX_Plus)
            {
                name = calc.First(p => p.Name.Contains("風") && (p.Name.Contains("X+") || p.Name.Contains("Ｘ＋"))).Name;
            }
            else if (loadCase == eLoadCase.ShortWindX_Minus)
            {
                name = calc.First(p => p.Name.Contains("風") && (p.Name.Contains("X-") || p.Name.Contains("Ｘー"))).Name;
            }
            else if (loadCase == eLoadCase.ShortWindY_Plus)
            {
                name = calc.First(p => p.Name.Contains("風") && (p.Name.Contains("Y+") || p.Name.Contains("Ｙ＋"))).Name;
            }
            else if (loadCase == eLoadCase.ShortWindY_Minus)
            {
                name = calc.First(p => p.Name.Contains("風") && (p.Name.Contains("Y-") || p.Name.Contains("Ｙー"))).Name;
            }
            else if (loadCase == eLoadCase.ShortSeismicX_Plus)
            {
                name = calc.First(p => p.Name.Contains("地震") && (p.Name.Contains("X+") || p.Name.Contains("Ｘ＋"))).Name;
            }
            else if (loadCase == eLoadCase.ShortSeismicX_Minus)
            {
                name = calc.First(p => p.Name.Contains("地震") && (p.Name.Contains("X-") || p.Name.Contains("Ｘー"))).Name;
            }
            else if (loadCase == eLoadCase.ShortSeismicY_Plus)
            {
                name = calc.First(p => p.Name.Contains("地震") && (p.Name.Contains("Y+") || p.Name.Contains("Ｙ＋"))).Name;
            }
            else if (loadCase == eLoadCase.ShortSeismicY_Minus)
            {
                name = calc.First(p => p.Name.Contains("地震") && (p.Name.Contains("Y-") || p.Name.Contains("Ｙー"))).Name;
            }
            return name;
        }

        public static bool JudgeCalculationDocumentAnalysisCase(string Name)
        {
            var flag = true;
            // Only the exact names 偏心用X and 偏心用Y, with half-width X and Y, give false. The ==
            // comparison is ordinal and case-sensitive, and every other name, null included, gives
            // true.
            if (Name == "偏心用X")
            {
                flag = false;
            }
            else if (Name == "偏心用Y")
            {
                flag = false;
            }
            return flag;
        }

        public static bool JudgeLoadCaseWindowOrSesmicForce(eLoadCase loadCase)
        {
            // True only for the four short-term wind and four short-term seismic cases; any other
            // value, including long-term and snow, returns false.
            if (loadCase == eLoadCase.ShortWindX_Plus) return true;
            else if (loadCase == eLoadCase.ShortWindX_Minus) return true;
            else if (loadCase == eLoadCase.ShortWindY_Plus) return true;
            else if (loadCase == eLoadCase.ShortWindY_Minus) return true;
            else if (loadCase == eLoadCase.ShortSeismicX_Plus) return true;
            else if (loadCase == eLoadCase.ShortSeismicX_Minus) return true;
            else if (loadCase == eLoadCase.ShortSeismicY_Plus) return true;
            else if (loadCase == eLoadCase.ShortSeismicY_Minus) return true;
            return false;
        }
        public static bool JudgeLoadCaseXDir(eLoadCase loadCase)
        {
            // The X test covers the wind and seismic X cases plus EccentricityX and the two
            // PenthauseX cases, seven values in all. JudgeLoadCaseYDir holds the matching Y set,
            // so no value passes both.
            if (loadCase == eLoadCase.ShortWindX_Plus) return true;
            else if (loadCase == eLoadCase.ShortWindX_Minus) return true;
            else if (loadCase == eLoadCase.ShortSeismicX_Plus) return true;
            else if (loadCase == eLoadCase.ShortSeismicX_Minus) return true;
            else if (loadCase == eLoadCase.EccentricityX) return true;
            else if (loadCase == eLoadCase.PenthauseX_Plus) return true;
            else if (loadCase == eLoadCase.PenthauseX_Minus) return true;
            return false;
        }
        public static bool JudgeLoadCaseYDir(eLoadCase loadCase)
        {
            // Same seven-value pattern as JudgeLoadCaseXDir with the Y members, so cases with no
            // direction, such as Long, return false from both.
            if (loadCase == eLoadCase.ShortWindY_Plus) return true;
            else if (loadCase == eLoadCase.ShortWindY_Minus) return true;
            else if (loadCase == eLoadCase.ShortSeismicY_Plus) return true;
            else if (loadCase == eLoadCase.ShortSeismicY_Minus) return true;
            else if (loadCase == eLoadCase.EccentricityY) return true;
            else if (loadCase == eLoadCase.PenthauseY_Plus) return true;
            else if (loadCase == eLoadCase.PenthauseY_Minus) return true;
            return false;
        }
        #endregion

        #region 地震時
        public static double CalcCi(double Z, double Ai, double Co)
        {
            double result = 1;
            // Returns the plain product Z × Ai × Co, so Z = 1.0, Ai = 1.2 and Co = 0.2 give 0.24.
            return Z * result * Ai * Co;
        }

        public static double CalcAi(double alphai, double T)
        {
            // At alphai = 1 the bracket is 0 and Ai = 1. alphai = 0.25 and T = 0.3 give 1 + 1.75 ×
            // 0.316 ≈ 1.553. A smaller alphai gives a larger Ai, and alphai = 0 gives infinity.
            return 1 + (1 / Math.Sqrt(alphai) - alphai) * ((2 * T) / (1 + 3 * T));
        }

        public static double CalcNaturalPeriod(double height)
        {
            // The height is divided by 1000 and multiplied by 0.03, so a height of 6000 gives
            // 0.18.
            return 0.03 * height / 1000;
        }
        #endregion

        #region 決定金物
        public static void GetMetalColumnTopBot(double _tension, ref double Ta, ref string MetalName)
        {
            // The sign of the force is dropped, so tension and compression of equal size select
            // the same hardware.
            double _bearingForce = Math.Abs(_tension);

            // Each test is strict, so the ladder picks the next capacity strictly above the force:
            // 1.0 gives 1.08 and (いb), while exactly 1.08 moves up to 3.38 and (ろb). Every branch
            // writes both Ta and MetalName.
            if (_bearingForce < 1.08) //"(1.08)"
            {
                Ta = 1.08;
                MetalName = "(いb)";
            }
            else if (_bearingForce < 3.38) //"(3.38)"
            {
                Ta = 3.38;
                MetalName = "(ろb)";
            }
            else if (_bearingForce < 3.81) // "(3.81)"
            {
                Ta = 3.81;
                MetalName = "(ろa)";
            }
            else if (_bearingForce < 5.07)  //"(5.07)"
            {
                Ta = 5.07;
                MetalName = "(はa)";
            }
            else if (_bearingForce < 5.88)  // "(5.88)"
            {
                Ta = 5.88;
                MetalName = "(はb)";
            }
            else if (_bearingForce < 7.5)  // "(7.50)"
            {
                Ta = 7.5;
                MetalName = "(に)";
            }
            else if (_bearingForce < 8.5)  // "(8.50)"
            {
                Ta = 8.5;
                MetalName = "(ほ)";
            }
            else if (_bearingForce < 10)  //"(10.00)"
            {
                Ta = 10.00;
                MetalName = "(へ)";
            }
            else if (_bearingForce < 15)  // "(15.00)"
            {
                Ta = 15.0;
                MetalName = "(と)";
            }
            else if (_bearingForce < 20)  //"(20.00)"
            {
                Ta = 20.0;
                MetalName = "(ち)";
            }
            else if (_bearingForce < 25)  // "(25.00)"
            {
                Ta = 25.0;
                MetalName = "(り)";
            }
            else if (_bearingForce < 30)  // "(30.00)"
            {
                Ta = 30.0;
                MetalName = "(ぬ)";
            }
            else if (_bearingForce < 40)   //"(40.00)"
            {
                Ta = 40.00;
                MetalName = "(ちx2)";
            }
            else // "(50.0)"
            {
                // Any force of 40 or more lands here, so for a force above 50 the Ta returned is
                // smaller than the force. NaN fails every comparison and also ends here.
                Ta = 50.0;
                MetalName = "(りx2)";
            }
        }

        public static void GetMetalHorizontalGirder(double _tension, int type, ref double Ta, ref string MetalName)
        {
            double _bearingForce = Math.Abs(_tension);
            // Types 1 and 2 share the 10.10 and 15.90 thresholds but write different labels,
            // (1)/(2) and (3)/(4); type 3 uses 7.50 and 8.50 with (5)/(6). A force at or above the
            // upper threshold goes to GetMetalColumnTopBot, so 18 under type 1 yields 20 and (ち).
            // Any other type leaves Ta and MetalName as the caller passed them.
            if (type == 1)
            {
                // 水平ブレース
                if (_bearingForce < 10.1) // "(10.10)"
                {
                    Ta = 10.10;
                    MetalName = "(1)";
                }
                else if (_bearingForce < 15.9)  // "(15.90)"
                {
                    Ta = 15.90;
                    MetalName = "(2)";
                }
                else
                {
                    // The signed _tension is passed on, but GetMetalColumnTopBot takes the
                    // absolute value again, so the sign changes nothing.
                    GetMetalColumnTopBot(_tension, ref Ta, ref MetalName);
                }
            }
            else if (type == 2)
            {
                // 鉛直ブレース
                if (_bearingForce < 10.1)// "(10.10)"
                {
                    Ta = 10.10;
                    MetalName = "(3)";
                }
                else if (_bearingForce < 15.9)  // "(15.90)"
                {
                    Ta = 15.90;
                    MetalName = "(4)";
                }
                else
                {
                    GetMetalColumnTopBot(_tension, ref Ta, ref MetalName);
                }
            }
            else if(type == 3)
            {
                //水平間柱
                if (_bearingForce < 7.5)  // "(7.50)"
                {
                    Ta = 7.50;
                    MetalName = "(5)";
                }
                else if (_bearingForce < 8.5)  //"(8.50)"
                {
                    Ta = 8.50;
                    MetalName = "(6)";
                }
                else
                {
                    GetMetalColumnTopBot(_tension, ref Ta, ref MetalName);
                }
            }
        }

        public static void GetMetalPortalFrame(eMetal type, ref double Ta, ref double Fb, ref double Fs, ref string MetalName)
        {
            // Ta is 36.00 for all three portal-frame types, and only Fb, Fs and the label differ.
            // The label written is the key that maps to the same eMetal value in PortalFrameDic.
            // Any other eMetal value leaves all four ref arguments unchanged.
            if (type == eMetal.PortalFrameColumnBot)
            {
                Ta = 36.00;
                Fb = 26.32;
                Fs = 23.50;
                MetalName = "柱脚";
            }
            else if (type == eMetal.PortalFrameColumnTop)
            {
                Ta = 36.00;
                Fb = 23.57;
                Fs = 23.57;
                MetalName = "柱頭";
            }
            else if (type == eMetal.PortalFrameGirder)
            {
                Ta = 36.00;
                Fb = 20.69;
                Fs = 20.69;
                MetalName = "梁";
            }
        }
        #endregion

        #region 対象の判別
        public static string GetDesignLoadSymbolForWindow(bool isSpan, eWindZone windZone)
        {
            string result = string.Empty;
            // isSpan chooses the symbol family: true gives symbols starting with s, false symbols
            // starting with r. The families take different zones. Only the s family handles
            // WindwardRoofFace and LeewardRoofFace, and only the r family handles Roof0_5a and
            // Roof0_5aOutside. A zone outside the chosen family returns an empty string.
            if (isSpan)       //　妻の判定時
            {
                if (windZone == eWindZone.WindwardWallFace) //妻側の壁面
                {
                    result = "sWWF";
                }
                else if (windZone == eWindZone.LeewardWallFace) //妻側の風下（負圧）
                {
                    result = "sLWF";
                }
                else if (windZone == eWindZone.WindwardRoofFace) //平部の風上（正圧）
                {
                    result = "sWRF";
                }
                else if (windZone == eWindZone.LeewardRoofFace) //平部の風下（負圧）
                {
                    result = "sLRF";
                }
                else if (windZone == eWindZone.SideWall0_5a) //平部の風下（負圧）のa/2部分
                {
                    result = "sSW05";
                }
                else if (windZone == eWindZone.SideWall0_5aOutside) //平部の風下（負圧）のa/2以外部分
                {
                    result = "sSW05O";
                }
            }
            else                              //　平の判定時
            {
                if (windZone == eWindZone.WindwardWallFace) //平側の風上（正圧）
                {
                    result = "rWWF";
                }
                else if (windZone == eWindZone.LeewardWallFace) //平側の風下（負圧）
                {
                    result = "rLWF";
                }
                else if (windZone == eWindZone.SideWall0_5a)   // 妻側の壁面のa/2部分
                {
                    result = "rSW05";
                }
                else if (windZone == eWindZone.SideWall0_5aOutside) // 妻側の壁面のa/2以外部分
                {
                    result = "rSW05O";
                }
                else if (windZone == eWindZone.Roof0_5a)
                {
                    result = "rRF05";
                }
                else if (windZone == eWindZone.Roof0_5aOutside)
                {
                    result = "rRF05O";
                }
            }
            return result;
        }

        /// <summary>
        /// 風荷重の風力係数の設計用適用時シンボルを求める
        /// </summary>
        /// <param name="ridgeDir">棟方向</param>
        /// <param name="orderDir">地震方向</param>
        /// <param name="span">妻荷重設計用(※形状規定で0.5aの処理をしている)</param>
        /// <param name="ridge">棟荷重設計用(※形状規定で0.5aの処理をしている)</param>
        /// <returns>風荷重の風力係数の設計用適用時シンボルを返す</returns>
        public static string GetDesignLoadSymbol(eDirection ridgeDir, eDirection orderDir, eWindZone span, eWindZone ridge)
        {
            // When ridgeDir equals orderDir the ridge zone is mapped with the r family, otherwise
            // the span zone with the s family, and the other zone argument is ignored. For
            // example, equal directions with ridge = WindwardWallFace give rWWF.
            string result = string.Empty;
            // 棟方向と地震方向が同じ方向の場合
            if (ridgeDir == orderDir)
            {
                // 棟方向に水平力がかっている場合
                result = GetDesignLoadSymbolForWindow(false, ridge);
            }
            else
            {
                result = GetDesignLoadSymbolForWindow(true, span);
            }
            return result;
        }

        /// <summary>
        /// いずれかの方向に対し、対象面だった場合制定値を返す
        /// </summary>
        /// <param name="dir">方向</param>
        /// <param name="symbol">対象ゾーン</param>
        /// <param name="flgOuterWall">外側かのフラグ</param>
        /// <returns>増減値(1.0 または -1.0)</returns>
        public static double GetSignWindDesignLoadForWall(eDirection dir, String symbol, int flgOuterWall)
        {
            // The sign starts at 1.0 and changes only for wall-face symbols (WWF, LWF) and
            // side-wall symbols (SW05, SW05O) when flgOuterWall is -1 or 1. For the same flag the
            // two groups take opposite signs, and any direction other than X reverses the X
            // results. So X, sWWF, -1 gives -1.0, and Y, sWWF, -1 gives 1.0. Roof symbols, unknown
            // strings and other flag values give 1.0.
            double sign = 1.0;
            if (dir == eDirection.X)
            {
                if ((symbol == "sWWF" || symbol == "rWWF" || symbol == "sLWF" || symbol == "rLWF"))
                {
                    if (flgOuterWall == -1)    //外側フラグは-1
                    {
                        sign = -1.0;
                    }
                    else if (flgOuterWall == 1)
                    {
                        sign = 1.0;
                    }
                }
                else if (symbol == "sSW05" || symbol == "rSW05" || symbol == "sSW05O" || symbol == "rSW05O")
                {
                    if (flgOuterWall == -1)    //外側フラグは-1
                    {
                        sign = 1.0;
                    }
                    else if (flgOuterWall == 1)
                    {
                        sign = -1.0;
                    }
                }
            }
            else
            {
                if ((symbol == "sWWF" || symbol == "rWWF" || symbol == "sLWF" || symbol == "rLWF"))
                {
                    if (flgOuterWall == -1)    //外側フラグは-1
                    {
                        sign = 1.0;
                    }
                    else if (flgOuterWall == 1)
                    {
                        sign = -1.0;
                    }
                }
                else if (symbol == "sSW05" || symbol == "rSW05" || symbol == "sSW05O" || symbol == "rSW05O")
                {
                    if (flgOuterWall == -1)    //外側フラグは-1
                    {
                        sign = -1.0;
                    }
                    else if (flgOuterWall == 1)
                    {
                        sign = 1.0;
                    }
                }
            }
            return sign;
        }
        #endregion

        #region sectionDicner
        /// <summary>
        /// Numbers the distinct stiffness values under each stiffName in the order they first
        /// appear. They are stored in the dictionary the caller passes, so numbering carries on
        /// across calls. With an empty dictionary, stiffness 2.0, 3.0 and 2.0 under one stiffName
        /// return 1, 2 and 1.
        /// </summary>
        public static int GetSectionNameNumber(ref Dictionary<int, List<double>> sectionDic, int stiffName, double stiffness)
        {
            int sectionNo = 0;

            // 断面番号がキーになっているか
            if (!sectionDic.ContainsKey(stiffName))
            {
                // A stiffName seen for the first time gets a new list holding stiffness, and the
                // call returns 1 at once.
                sectionDic.Add(stiffName, new List<double>());
                sectionDic[stiffName].Add(stiffness);
                return sectionNo = 1;
            }
            // 剛性が被ってないか
            if (!sectionDic[stiffName].Contains(stiffness))
            {
                // List.Contains uses exact double equality, so values that differ only by rounding
                // noise get separate numbers.
                sectionDic[stiffName].Add(stiffness);
            }
            var temp = sectionDic[stiffName];
            for (int i = 0; i < temp.Count; i++)
            {
                // EqualityTolerence is double.Epsilon, the smallest positive double, so only a
                // difference of exactly zero passes, and this finds the slot Contains found. A NaN
                // stiffness under an existing key is stored but matches no slot here, so the
                // result is 0.
                if (Math.Abs(stiffness - temp[i]) < EqualityTolerence)
                {
                    // 剛性の値が一致したらその値の場所を返す
                    sectionNo = i + 1;
                    break;
                }
            }
            return sectionNo;
        }

        /// <summary>
        /// 最終荷重の積雪は長期?短期の面倒な判定をしなければならないのでロード番号を考慮した上で面倒くさい判定をします
        /// </summary>
        /// <param name="lCase">ロード番号の状態</param>
        /// <param name="stress">詰め込みたい最終荷重値</param>
        /// <returns>積雪時荷重データ</returns>
        public static double ConversionSnowStress(eLoadCase lCase, double stress)
        {
            double result = stress;
            return result;
        }
        #endregion
    }
}
