/*
 * Static helpers for the cross-section tool: lenient parsing of text into numbers, nullable values
 * and enums, each with its own fallback; Shift-JIS CSV reading and writing; section properties for
 * filled box and pipe, hollow pipe and box, H-sections about both axes, channels and angles;
 * buckling parameters; F-value lookup; running an external executable; and mapping analysis case
 * numbers. The only shared state is the read-only tables below. The two H-section methods read
 * per-member-kind settings from MR_Control and call CalcBoltReduction, and CalcChannelSteel
 * combines the two private nest helpers before adding fillets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace PELTERA.XSection
{
	public static class Util
	{
		/// <summary>
		/// Tolerance for CheckZero: any value whose absolute size is below 1e-8 counts as zero.
		/// </summary>
		public const double DELTA_DOUBLE = 0.00000001;

		/// <summary>
		/// Shape names indexed by position. Entry 0 is an empty string, so a lookup at index 0
		/// yields an empty name.
		/// </summary>
		public static readonly string[] 断面形状_STR = new string[]
		{
			string.Empty,
			"FILLBOX",
			"FILLPIPE",
			"PIPE",
			"BOX",
			"H_I",
			"H_H",
			"C",
			"L"
		};

		public static readonly string[] 断面位置_STR = new string[]
		{
			"I_Node",
			"I_Joint",
			"Center",
			"J_Joint",
			"J_Node"
		};

		/// <summary>
		/// F values per steel type for the thin case, read by GetFValue. A type missing from this
		/// table makes the indexer throw KeyNotFoundException.
		/// </summary>
		static readonly System.Collections.Generic.Dictionary<SteelType, double> ThinDic
		= new System.Collections.Generic.Dictionary<SteelType, double>()
		{
			{ SteelType.SS400, 235 },
			{ SteelType.SN400A, 235 },
			{ SteelType.SN400BC, 235 },
			{ SteelType.SM490, 325 },
			{ SteelType.SN490, 325 },
			{ SteelType.SM520, 355 },
		};

		/// <summary>
		/// Same keys as ThinDic with lower values, used when GetFValue is called with isThin false.
		/// </summary>
		static readonly System.Collections.Generic.Dictionary<SteelType, double> HeavyDic
		= new System.Collections.Generic.Dictionary<SteelType, double>()
		{
			{ SteelType.SS400,215  },
			{ SteelType.SN400A, 215 },
			{ SteelType.SN400BC, 215 },
			{ SteelType.SM490, 295 },
			{ SteelType.SN490, 295 },
			{ SteelType.SM520, 335 },
		};

		public static bool CheckZero(double value)
		{
			// The comparison is strict, so exactly 1e-8 is not treated as zero, and NaN is never
			// zero because every comparison with it is false.
			if (System.Math.Abs(value) < DELTA_DOUBLE)
			{
				return true;
			}
			return false;
		}

		public static double? ParseDoubleOrNull(string s)
		{
			// Blank or whitespace text gives null, but non-blank text that is not a number makes
			// double.Parse throw. Parsing uses the current culture.
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s)) { return null; }
			return double.Parse(s);
		}

		public static int? ParseIntOrNull(string s)
		{
			// Same as ParseDoubleOrNull: blank gives null, and invalid or overflowing text throws
			// from int.Parse.
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s)) { return null; }
			return int.Parse(s);
		}


		public static int ParseIntOrZero(object obj)
		{
			// The as-cast makes any non-string argument, even a boxed int such as 5, come out
			// null, so it returns 0.
			string s = obj as string;
			int outVal;
			// Blank, non-numeric and out-of-range text all collapse to 0, so a real 0 cannot be
			// told apart from a failure.
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s) || !int.TryParse(s, out outVal))
			{
				return 0;
			}
			return outVal;
		}

		public static int ParseIntOrDefault(string s, int defaultVal)
		{
			int outVal;
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s) || !int.TryParse(s, out outVal))
			{
				return defaultVal;
			}
			return outVal;
		}

		/// <summary>
		/// Unlike ParseDoubleOrNull, text that cannot be parsed gives null here instead of
		/// throwing.
		/// </summary>
		public static double? ParseDoubleOrNull_ParseErrorReturnNull(string s)
		{
			double outVal;
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s) || !double.TryParse(s, out outVal))
			{
				return null;
			}
			return outVal;
		}


		public static double ParseDoubleOrZero(string s)
		{
			double outVal;
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s) || !double.TryParse(s, out outVal))
			{
				return 0;
			}
			return outVal;
		}

		public static double ParseDoubleOrDefault(string s, double defaultVal)
		{
			double outVal;
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s) || !double.TryParse(s, out outVal))
			{
				return defaultVal;
			}
			return outVal;
		}

		/// <summary>
		/// The return value means "empty or valid". Blank or non-string input gives true with null,
		/// an integer string gives true with its value, and anything else gives false with null.
		/// </summary>
		public static bool TryParseIntOrNull(object obj, out int? outVal)
		{
			outVal = null;
			string s = obj as string;
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s)) { return true; }
			int output;
			if (int.TryParse(s, out output))
			{
				outVal = output;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Text that is not an integer, including null or blank, returns the enum value for 0 even
		/// if 0 is not a defined member. An integer that is not defined throws. For example, "abc"
		/// gives (ENUM)0 and an undefined "99" throws.
		/// </summary>
		public static ENUM EnumParseFromIntStr<ENUM>(string s)
		{
			int nonEnumVal;
			if (!int.TryParse(s, out nonEnumVal))
			{
				return (ENUM)System.Enum.ToObject(typeof(ENUM), 0);
			}

			if (!System.Enum.IsDefined(typeof(ENUM), nonEnumVal))
			{
				throw new Exception(string.Format("規定されていないデータです。{0}" + Common.NEW_LINE, s));
			}

			var enumVal = System.Enum.ToObject(typeof(ENUM), nonEnumVal);
			return (ENUM)enumVal;
		}

		/// <summary>
		/// Blank text gives null. Non-numeric text throws FormatException from int.Parse, and an
		/// undefined number throws the generic Exception.
		/// </summary>
		public static ENUM? EnumParseOrNullFromIntStr<ENUM>(string s) where ENUM : struct
		{
			if (string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s)) { return null; }

			if (!System.Enum.IsDefined(typeof(ENUM), int.Parse(s)))
			{
				throw new Exception(string.Format("規定されていないデータです。{0}", s));
			}

			var enumVal = System.Enum.ToObject(typeof(ENUM), int.Parse(s));
			return (ENUM)enumVal;
		}



		/// <summary>
		/// Unlike the one-argument overload, every failure here returns defaultVal: non-integer
		/// text as well as undefined numbers.
		/// </summary>
		public static ENUM EnumParseFromIntStr<ENUM>(string s, ENUM defaultVal)
		{
			int e;
			if (!int.TryParse(s, out e) || !System.Enum.IsDefined(typeof(ENUM), e))
			{
				return defaultVal;
			}
			return (ENUM)System.Enum.ToObject(typeof(ENUM), e);
		}

		public static ENUM EnumParseFromStr<ENUM>(string s)
		{
			// Enum.Parse matches member names case-sensitively, also accepts numeric strings, and
			// throws on unknown text.
			return (ENUM)System.Enum.Parse(typeof(ENUM), s);
		}

		public static bool BoolParseFromIntStr(string str)
		{
			// Only the exact string "0" is false. Null, "", "00" and "false" all return true.
			return str != "0";
		}

		public static void WriteCsv(string filePath, List<List<string>> csvDatas)
		{
			var strLines = new List<string>();

			foreach (var rowData in csvDatas)
			{
				// Fields are joined with no quoting, so no field may itself contain a comma if the
				// file is to be read back by ReadCsv.
				var csvRaw = string.Join(Common.COMMA, rowData);
				strLines.Add(csvRaw);
			}

			// Overwrites any existing file and writes it in Shift-JIS.
			System.IO.File.WriteAllLines(filePath, strLines, Common.SHIFT_JIS);
		}

		/// <summary>
		/// *.csvファイルが存在しない場合はnullを返す。
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static List<List<string>> ReadCsv(string filePath)
		{
			// A missing file shows a message box and returns null, so every caller has to check
			// for null.
			if (!File.Exists(filePath))
			{
				UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
				return null;
			}

			var list = new List<List<string>>();
			var lines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();
			foreach (var line in lines)
			{
				// A plain split on commas: quoted fields are not recognized, and an empty line
				// becomes a row holding one empty string.
				var splited = line.Split(Common.COMMA_CHAR).ToList();
				list.Add(splited);
			}

			return list;
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="B"></param>
		/// <param name="D"></param>
		/// <param name="A"></param>
		/// <param name="AsX"></param>
		/// <param name="AsY"></param>
		/// <param name="ZX"></param>
		/// <param name="iX"></param>
		/// <param name="ZY"></param>
		/// <param name="iY"></param>
		public static void CalcFillBox(double B, double D, out double A, out double AsX, out double AsY, out double ZX, out double iX, out double ZY, out double iY)
		{
			// Properties of a solid rectangle: area B*D, shear areas of 2/3 A, Z = b*d²/6, i =
			// side/√12. Y values use D as depth and X values use B. Example: B=300, D=600 gives
			// A=180000, ZY=18,000,000, iY≈173.2, ZX=9,000,000, iX≈86.6.
			A = B * D;
			AsX = A * 2.0 / 3;
			AsY = A * 2.0 / 3;
			ZY = B * System.Math.Pow(D, 2) / 6.0;
			iY = D / System.Math.Sqrt(12);
			ZX = D * System.Math.Pow(B, 2) / 6.0;
			iX = B / System.Math.Sqrt(12);
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="D"></param>
		/// <param name="A"></param>
		/// <param name="As"></param>
		/// <param name="Z"></param>
		/// <param name="i"></param>
		public static void CalcFillPipe(double D, out double A, out double As, out double Z, out double i)
		{
			// Properties of a solid circle: A=πD²/4, As=0.75A, Z=πD³/32, i=D/4. Example: D=400
			// gives A≈125,664, Z≈6,283,185, i=100.
			A = Math.PI * System.Math.Pow(D, 2) / 4;
			As = 3.0 / 4 * A;
			Z = Math.PI * System.Math.Pow(D, 3) / 32;
			i = D / 4;
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="D"></param>
		/// <param name="t"></param>
		/// <param name="A"></param>
		/// <param name="AsX"></param>
		/// <param name="ZX"></param>
		/// <param name="iX"></param>
		/// <param name="AsY"></param>
		/// <param name="ZY"></param>
		/// <param name="iY"></param>
		public static void CalcPipe(double D, double t, out double A, out double AsX, out double ZX, out double iX, out double AsY, out double ZY, out double iY)
		{
			// Inner diameter of the hollow ring. Example: D=200, t=10 gives d=180, A≈5969 and
			// i=√(40000+32400)/4≈67.3. The section is round, so the X and Y outputs are copies of
			// each other.
			double d = D - 2 * t;

			A = Math.PI * (System.Math.Pow(D, 2) - System.Math.Pow(d, 2)) / 4.0;
			// The shear area is half of the ring area.
			AsX = A / 2.0;
			ZX = Math.PI * (System.Math.Pow(D, 4) - System.Math.Pow(d, 4)) / (32.0 * D);
			iX = System.Math.Sqrt(System.Math.Pow(D, 2) + System.Math.Pow(d, 2)) / 4;
			AsY = AsX;
			ZY = ZX;
			iY = iX;
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="B"></param>
		/// <param name="D"></param>
		/// <param name="t1"></param>
		/// <param name="t2"></param>
		/// <param name="r">値が0の場合は、解法上のエラーとなったため特殊処理で対応する</param>
		/// <param name="A"></param>
		/// <param name="AsX"></param>
		/// <param name="AsY"></param>
		/// <param name="ZX"></param>
		/// <param name="ZY"></param>
		/// <param name="iX"></param>
		/// <param name="iY"></param>
		public static void CalcBox(
			double B, double D, double t1, double t2, double r
			, out double A, out double AsX, out double ZX, out double iX
			, out double AsY, out double ZY, out double iY)
		{
			// b and d are the clear inner width and depth: t1 is taken off each side of B and t2
			// off each side of D.
			double b = B - 2 * t1;
			double d = D - 2 * t2;

			// An exact zero selects the sharp-cornered hollow rectangle. Any other r uses the
			// rounded-corner formulas, which take t1 as the thickness of all four walls.
			if (r == 0)
			{
				// r=0です。
				A = B * D - b * d;
				// Each shear area counts only the two walls parallel to that direction over the
				// inner length, e.g. AsX = b * 2*t2.
				AsX = b * (2 * t2);
				AsY = d * (2 * t1);
				// This is I/(D/2) with I=(BD³−bd³)/12. Example: B=D=200, t=10 gives A=7600,
				// I≈45,853,333, ZY≈458,533 and iY≈77.7.
				ZY = (B * System.Math.Pow(D, 3) - b * System.Math.Pow(d, 3)) / (6.0 * D);
				iY = System.Math.Sqrt((B * System.Math.Pow(D, 3) - b * System.Math.Pow(d, 3)) / (12 * (B * D - b * d)));
				ZX = (D * System.Math.Pow(B, 3) - d * System.Math.Pow(b, 3)) / (6 * B);
				iX = System.Math.Sqrt((D * System.Math.Pow(B, 3) - d * System.Math.Pow(b, 3)) / (12 * (D * B - d * b)));
			}
			else
			{
				/* r=0ではありません。 */
				A = 2 * t1 * (B + D - 4 * r) + Math.PI * t1 * (2 * r - t1);
				// With rounded corners, only the straight wall lengths B−2r and D−2r count toward
				// shear area.
				AsX = 2 * (B - 2 * r) * t1;
				AsY = 2 * (D - 2 * r) * t1;
				// II and JJ are 12 times the moment of inertia of the straight parts. ii/jj are
				// corner terms at radius r and i/j at radius r−t1; outer corners are added and
				// inner ones subtracted to form rXX and rYY.
				double II = 2 * t1 * System.Math.Pow(B - 2 * r, 3) + (D - 2 * r) * (System.Math.Pow(B, 3) - System.Math.Pow(B - 2 * t1, 3));
				double ii = 0.1098 * System.Math.Pow(r, 4) + (Math.PI / 2d) * System.Math.Pow(r, 2) * System.Math.Pow(0.5 * B - 0.5756 * r, 2);
				double i = 0.1098 * System.Math.Pow(r, 4) + (Math.PI / 2d) * System.Math.Pow(r - t1, 2) * System.Math.Pow((0.5 * B - t1) - 0.5756 * (r - t1), 2);
				double JJ = 2 * t1 * System.Math.Pow(D - 2 * r, 3) + (B - 2 * r) * (System.Math.Pow(D, 3) - System.Math.Pow(D - 2 * t1, 3));
				double jj = 0.1098 * System.Math.Pow(r, 4) + (Math.PI / 2d) * System.Math.Pow(r, 2) * System.Math.Pow(0.5 * D - 0.5756 * r, 2);
				double j = 0.1098 * System.Math.Pow(r, 4) + (Math.PI / 2d) * System.Math.Pow(r - t1, 2) * System.Math.Pow(0.5 * D - t1 - 0.5756 * (r - t1), 2);
				double rYY = JJ / 12 + 2 * jj - 2 * j;
				double rXX = II / 12 + 2 * ii - 2 * i;
				// The section modulus divides by half the width (B/2 for X, D/2 for Y), and the
				// radii of gyration use the rounded-corner area A.
				ZX = 2 * rXX / B;
				iX = System.Math.Sqrt(rXX / A);
				ZY = 2 * rYY / D;
				iY = System.Math.Sqrt(rYY / A);
			}
		}

		/// <summary>
		/// circuit: s_hen_si.c
		/// </summary>
		/// <param name="B"></param>
		/// <param name="判定用フランジ幅Option"></param>
		/// <param name="tf"></param>
		/// <param name="d"></param>
		/// <returns></returns>
		static double CalcBoltReduction(double B, double? 判定用フランジ幅Option, double tf, int? d)
		{
			// A missing or zero judging width falls back to 400.
			double 判定用フランジ幅;
			if (判定用フランジ幅Option == null || 判定用フランジ幅Option.Value == 0)
			{
				判定用フランジ幅 = 400;
			}
			else
			{
				判定用フランジ幅 = 判定用フランジ幅Option.Value;
			}

			// Without a bolt diameter there is no reduction. tf never enters the result.
			if (d == null) { return 0; }

			// R is twice (d+2). A flange wider than the judging width doubles R. Example: d=20
			// gives R=44; B=300 returns 0.147, while B=450 (over 400) returns 88/450≈0.196.
			double R = 2 * ((float)d.Value + 2);

			if (B > 判定用フランジ幅)
			{
				R *= 2;
			}
			return R / B;
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="mr_control"></param>
		/// <param name="mr_section"></param>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="tw"></param>
		/// <param name="tf"></param>
		/// <param name="r"></param>
		/// <param name="isConsiderDeficit"></param>
		/// <param name="A"></param>
		/// <param name="As"></param>
		/// <param name="Z"></param>
		/// <param name="i"></param>
		/// <param name="ilb"></param>
		public static void CalcHSteelDirectionH(
			MR_Control mr_control, StanModel_M_Section mr_section
			, double H, double B, double tw, double tf, double r, bool isConsiderDeficit
			, out double A, out double As, out double Z, out double i, out double ilb)
		{
			/* ちょっと条件が複雑すぎてわかりませんがここは下記のようになっています。
			 Control ファイルの出力内容は、以下の入力項目が指示対象。
			 「柱梁ウェブの曲げ耐力の考慮」「柱梁ウェブ低減」「柱梁ウェブ低減率」「柱梁ボルト欠損」「柱梁判定用フランジ幅」「柱梁高力ボルト径」
			 Control には、梁と柱があり梁はGIRDERか加力梁。柱は、COLUMN_SRCとCOLUMNで判定している。
			 A 梁, As 梁の場合（この場合はGirder Control）には無条件で、「柱梁ウェブの曲げ耐力の考慮」 = 「考慮しない」
			 B 柱, S 柱の場合（この場合はColumn or Column_SRC Control）には根条件で
			 ●低減率が１００％以上の場合には、「柱梁ウェブ低減」「柱梁ボルト欠損」は、両方ともに無しで出力し
			 「柱梁ウェブの曲げ耐力の考慮」は、入力された内容で出力(考慮する、考慮しない)。
			 その他の場合だけ梁柱の入力項目内容を出力するというものです。*/
			bool 柱梁ウェブの曲げ耐力の考慮 = true;
			// These zero defaults mean no reduction at all when mr_control or mr_section is null.
			// In that case the web-bending flag also stays true.
			double 低減率_梁柱 = 0.0;
			double 剛性率 = 0.0;
			double ボルト低減率 = 0.0;

			// b is the area of one flange, and w is the web area between the flanges.
			double b = B * tf;
			double w = (H - 2 * tf) * tw;

			if (mr_control != null && mr_section != null)
			{
				switch (mr_section.部材種別)
				{
					// Rates are entered as percentages, so a web rate of 25 becomes 0.25.
					case CrossSectionElementType.S_Girder:
						{
							柱梁ウェブの曲げ耐力の考慮 = mr_control.S梁_ウェブ曲げ耐力の考慮 == STANEnableType.考慮する;
							低減率_梁柱 = mr_control.S梁_ウェブ欠損考慮 == STANEnableType.考慮する ? mr_control.S梁_ウェブ低減率 / 100.0 : 0;
							// The web reduction feeds 剛性率 only when web bending is considered.
							// Otherwise rw stays at 1 and A and As keep the full web.
							if (柱梁ウェブの曲げ耐力の考慮)
							{
								剛性率 = 低減率_梁柱;
							}
							else
							{
								剛性率 = 0;
							}
							ボルト低減率 = mr_control.S梁_ボルト穴欠損考慮 == STANEnableType.考慮する ? CalcBoltReduction(B, mr_control.S梁_ボルト本数判定用フランジ幅, tf, mr_control.S梁_ボルト径) : 0;
							break;
						}
					case CrossSectionElementType.S_Column:
						{
							柱梁ウェブの曲げ耐力の考慮 = mr_control.S柱_ウェブ曲げ耐力の考慮 == STANEnableType.考慮する;
							低減率_梁柱 = mr_control.S柱_ウェブ欠損考慮 == STANEnableType.考慮する ? mr_control.S柱_ウェブ低減率 / 100.0 : 0;
							if (柱梁ウェブの曲げ耐力の考慮)
							{
								剛性率 = 低減率_梁柱;
							}
							else
							{
								剛性率 = 0;
							}
							ボルト低減率 = mr_control.S柱_ボルト穴欠損考慮 == STANEnableType.考慮する ? CalcBoltReduction(B, mr_control.S柱_ボルト本数判定用フランジ幅, tf, mr_control.S柱_ボルト径) : 0;
							break;
						}
					// Any member kind other than S girder or S column throws, so other sections
					// must be passed with a null control or null section.
					default:
						{
							throw new ArgumentException("S以外");
						}
				}
			}

			// The bolt reduction scales only the flanges.
			double rf = 1 - ボルト低減率;  // Reduction factor
			double rw = 1 - 剛性率;  // Reduction factor
			// Used for the web's share of Ix, and it applies even when web bending is not
			// considered.
			double rwForA = 1 - 低減率_梁柱;  // Reduction factor

			// Turning deficits off restores the full, unreduced section.
			if (!isConsiderDeficit)
			{
				rf = 1;
				rw = 1;
				rwForA = 1;
			}

			// Example: H=400, B=200, tw=8, tf=13 with no reduction gives b=2600, w=2992 and
			// A=8192.
			A = rf * 2 * b + rw * w;
			As = rw * w;

			double Ix;// 単位　mm4
			double Ix_strong, Ix_weak;

			double areaForIlb;// 単位　mm2

			// Flange share of Ix is (BH³ − B(H−2tf)³)/12 scaled by rf, and the web share is
			// tw(H−2tf)³/12. With the example above, Ix_strong≈194,772,933 and Ix_weak≈34,875,749.
			Ix_strong = (rf * B * System.Math.Pow(H, 3) - rf * B * System.Math.Pow(H - 2 * tf, 3)) / 12.0;
			Ix_weak = rwForA * tw * System.Math.Pow(H - 2 * tf, 3) / 12.0;

			// The web counts only when web bending is considered or deficits are ignored. In the
			// example Ix≈229,648,683, which leads to Z≈1,148,243 and i≈167.4.
			if (柱梁ウェブの曲げ耐力の考慮 || !isConsiderDeficit)
			{
				Ix = Ix_strong + Ix_weak;
			}
			else
			{
				Ix = Ix_strong;
			}

			if (r > 0)
			{
				// Four fillets at the web-flange junctions, each with area 0.214602r², its own
				// inertia 0.00754511r⁴ and centroid at FilletY from mid-height, are added by the
				// parallel-axis rule.
				double FilletArea = 0.214602 * System.Math.Pow(r, 2);
				double FilletI = 0.00754511 * System.Math.Pow(r, 4);
				double FilletY = 0.5 * H - tf - 0.223368 * r;

				A = A + 4 * FilletArea;

				Ix = Ix + 4 * (FilletI + FilletArea * FilletY * FilletY);
			}

			// Z divides by the extreme fiber distance H/2, and i uses the area that includes the
			// fillets.
			Z = Ix / (H / 2);
			i = System.Math.Sqrt(Ix / A);

			// ilb uses one unreduced flange plus one sixth of the web and that flange's weak-axis
			// inertia tf*B³/12. Example: 3098.7 and 8,666,667 give ilb≈52.9.
			areaForIlb = b + (H - 2 * tf) / 6 * tw;
			double I = tf * B * B * B / 12;
			ilb = System.Math.Sqrt(I / areaForIlb);
		}

		/// <summary>
		/// Weak-axis counterpart of CalcHSteelDirectionH with the same control reading, but the
		/// web-bending flag is used only to pick 剛性率_梁柱 and never removes the web from Iy.
		/// </summary>
		public static void CalcHSteelDirectionB(
			MR_Control mr_control, StanModel_M_Section mr_section,
			 double H, double B, double tw, double tf, double r, bool isConsiderDeficit
			, out double A, out double As, out double Z, out double i)
		{
			// circuit: s_hen_du.c

			double 剛性率_梁柱 = 0.0;
			// These zero defaults mean no reduction when either mr_control or mr_section is null.
			double 低減率_梁柱 = 0.0;
			double ボルト低減率 = 0.0;

			double b = B * tf;
			double w = (H - 2 * tf) * tw;

			if (mr_control != null && mr_section != null)
			{
				switch (mr_section.部材種別)
				{
					case CrossSectionElementType.S_Girder:
						{
							bool 柱梁ウェブの曲げ耐力の考慮 = mr_control.S梁_ウェブ曲げ耐力の考慮 == STANEnableType.考慮する;
							低減率_梁柱 = mr_control.S梁_ウェブ欠損考慮 == STANEnableType.考慮する ? mr_control.S梁_ウェブ低減率 / 100.0 : 0;
							if (柱梁ウェブの曲げ耐力の考慮)
							{
								剛性率_梁柱 = 低減率_梁柱;
							}
							else
							{
								剛性率_梁柱 = 0;
							}
							ボルト低減率 = mr_control.S梁_ボルト穴欠損考慮 == STANEnableType.考慮する ? CalcBoltReduction(B, mr_control.S梁_ボルト本数判定用フランジ幅, tf, mr_control.S梁_ボルト径) : 0;
							break;
						}
					case CrossSectionElementType.S_Column:
						{
							bool 柱梁ウェブの曲げ耐力の考慮 = mr_control.S柱_ウェブ曲げ耐力の考慮 == STANEnableType.考慮する;
							低減率_梁柱 = mr_control.S柱_ウェブ欠損考慮 == STANEnableType.考慮する ? mr_control.S柱_ウェブ低減率 / 100.0 : 0;
							if (柱梁ウェブの曲げ耐力の考慮)
							{
								剛性率_梁柱 = 低減率_梁柱;
							}
							else
							{
								剛性率_梁柱 = 0;
							}
							ボルト低減率 = mr_control.S柱_ボルト穴欠損考慮 == STANEnableType.考慮する ? CalcBoltReduction(B, mr_control.S柱_ボルト本数判定用フランジ幅, tf, mr_control.S柱_ボルト径) : 0;
							break;
						}
					default:
						{
							throw new ArgumentException("S以外");
						}
				}
			}

			// As in the strong-axis method, the bolt reduction applies to the flange area.
			double rf = 1 - ボルト低減率;

			double Reduction = 1 - 剛性率_梁柱;  // Reduction factor
			double ReductionForA = 1 - 低減率_梁柱;   // Reduction factor


			if (!isConsiderDeficit)
			{
				rf = 1;
				Reduction = 1;
				ReductionForA = 1;
			}

			// A matches the strong-axis formula. The weak-axis shear area is two-thirds of both
			// flanges and ignores every reduction.
			A = rf * 2 * b + Reduction * w;
			As = 2 * b * 2 / 3;

			double Iy; // 単位　mm4
			double Iy_strong, Iy_weak;

			// The flanges' inertia about the web line is not scaled by rf.
			Iy_strong = 2 * tf * System.Math.Pow(B, 3) / 12;

			// The reduction scales tw before cubing, so a 25% rate leaves 0.75³≈0.42 of the web
			// term.
			Iy_weak = (H - 2 * tf) * System.Math.Pow(ReductionForA * tw, 3) / 12;

			Iy = Iy_strong + Iy_weak;

			if (r > 0)
			{
				double FilletArea = 0.214602 * System.Math.Pow(r, 2);
				double FilletI = 0.00754511 * System.Math.Pow(r, 4);
				// Here the fillet centroid lies outward from the web face instead of inward from
				// the flange.
				double FilletY = 0.5 * tw + 0.223368 * r;

				A = A + 4 * FilletArea;
				Iy += 4 * (FilletI + FilletArea * FilletY * FilletY);
			}

			// The section modulus divides by B/2, the distance to the flange tips.
			Z = Iy / (B / 2);
			i = System.Math.Sqrt(Iy / A);
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="tw"></param>
		/// <param name="tf"></param>
		/// <param name="r"></param>
		/// <param name="I"></param>
		/// <param name="Z"></param>
		/// <param name="i"></param>
		static void calcHSteel_C_nest(double H, double B, double tw, double tf, double r, out double I, out double Z, out double i)
		{
			// d1 is the clear web height and t is the width of the open side. The area is the
			// outer rectangle minus the open void. r is not used.
			double d0 = 2 * tf;
			double d1 = H - d0;
			double t = B - tw;
			double sectionalArea = B * H - t * d1;
			double As = t * d1;

			// 断面図心(x)を求める
			double x_stick = 0;
			{
				double As0 = B * tf;
				double As1 = d1 * tw;
				double As2 = B * tf;
				// The first moment of area about the web's back face: 0.5*As0*B puts each flange's
				// centroid at B/2 and 0.5*As1*tw puts the web's at tw/2, so x_stick is the
				// centroid distance from that face.
				double Asx = As0 * B + As1 * tw + As2 * B;

				x_stick = 0.5 * Asx / sectionalArea;
			}

			double left_side = System.Math.Abs(t / 2 + tw - x_stick);
			double right_side = System.Math.Abs(B / 2 - x_stick);
			double max_side = System.Math.Max(x_stick, System.Math.Abs(B - x_stick));
			I = H * System.Math.Pow(B, 3) / 12 + H * B * right_side * right_side - (System.Math.Pow(t, 3) * d1 / 12 + As * left_side * left_side);
			Z = I / max_side;
			i = System.Math.Sqrt(I / sectionalArea);
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="tw"></param>
		/// <param name="tf"></param>
		/// <param name="r"></param>
		/// <param name="I"></param>
		/// <param name="Z"></param>
		/// <param name="i"></param>
		private static void calcHSteel_U_nest(double H, double B, double tw, double tf, double r, out double I, out double Z, out double i)
		{
			// Bending about the axis across the depth: the section is symmetric there, so
			// I=(BH³−dx³)/12 and Z=I/(H/2). r is not used.
			double x = H - 2 * tf;
			double d = B - tw;

			I = (B * System.Math.Pow(H, 3) - d * System.Math.Pow(x, 3)) / 12.0;
			Z = (B * System.Math.Pow(H, 3) - d * System.Math.Pow(x, 3)) / (6 * H);
			i = System.Math.Sqrt((B * System.Math.Pow(H, 3) - d * System.Math.Pow(x, 3)) / (12 * (B * H - d * x)));
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="tw"></param>
		/// <param name="tf"></param>
		/// <param name="r"></param>
		/// <param name="A"></param>
		/// <param name="AsX"></param>
		/// <param name="ZX"></param>
		/// <param name="iX"></param>
		/// <param name="AsY"></param>
		/// <param name="ZY"></param>
		/// <param name="iY"></param>
		public static void CalcChannelSteel(
			double H, double B, double tw, double tf, double r
			, out double A, out double AsX, out double ZX, out double iX, out double AsY, out double ZY, out double iY)
		{
			// AsX takes two-thirds of both flanges, and AsY is the clear web height times tw.
			double H1 = H - 2 * tf;
			double B1 = B - tw;

			A = B * H - B1 * H1;
			AsX = 2 * B * tf * 2 / 3.0;
			AsY = H1 * tw;

			double IX;
			// The C-nest result, whose centroid lies along the width, fills the X outputs, and the
			// U-nest result fills the Y outputs. The r>0 branch below may overwrite both.
			calcHSteel_C_nest(H, B, tw, tf, r, out IX, out ZX, out iX);

			double IY;
			calcHSteel_U_nest(H, B, tw, tf, r, out IY, out ZY, out iY);

			// The centroid is recomputed from the area without fillets. Two fillets are then
			// added, and all four outputs are rebuilt from the enlarged IX, IY and A.
			if (r > 0)
			{
				double areaA = A;
				double areaAs = 0.214602 * System.Math.Pow(r, 2);
				double areaI = 0.00754511 * System.Math.Pow(r, 4);

				// calcHSteel_C_nest
				double H2 = 2 * tf;
				double H3 = H - H2;

				//  断面図心(x)を求める
				double area0x = B * tf;
				double area1x = H3 * tw;
				double area2x = B * tf;

				double AreaMomentX = area0x * B + area1x * tw + area2x * B;

				double x_stick = 0.5 * AreaMomentX / areaA;

				double max_side = System.Math.Max(x_stick, System.Math.Abs(B - x_stick));

				double TT = H / 2D - tf - 0.223368 * r;  // Y成分の位置
				// UU and TT are the fillet centroids' distances from the section centroid, along
				// the width and along the height.
				double UU = x_stick - tw - 0.223368 * r; // X成分の位置

				// 重ね合わせます
				A = A + 2 * areaAs;
				IX += 2 * areaI + 2 * areaAs * UU * UU;  // X成分の重心からの距離
				ZX = IX / max_side;
				iX = System.Math.Sqrt(IX / A);
				IY += 2 * areaI + 2 * areaAs * TT * TT;
				ZY = IY / (H / 2);
				iY = System.Math.Sqrt(IY / A);
			}
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="t1"></param>
		/// <param name="t2"></param>
		/// <param name="r"></param>
		/// <param name="A"></param>
		/// <param name="AsX"></param>
		/// <param name="ZX"></param>
		/// <param name="iX"></param>
		/// <param name="AsY"></param>
		/// <param name="ZY"></param>
		/// <param name="iY"></param>
		public static void CalcLSteel(double H, double B, double t1, double t2, double r,
			out double A, out double AsX, out double ZX, out double iX, out double AsY, out double ZY, out double iY)
		{
			// x is the centroid distance along H measured from the outer face of the leg with
			// thickness t2. H1 and H2 split the remaining leg lengths around it.
			double B1 = B - t1;
			double x = (t1 * System.Math.Pow(H, 2) + B1 * System.Math.Pow(t2, 2)) / (2 * (t1 * H + B1 * t2));
			double H1 = H - x;
			double H2 = x - t2;

			// This reduces to t1*H + B1*t2. Example: H=B=100, t1=t2=10 gives A=1900.
			A = B * H - B1 * (H1 + H2);
			AsX = (B - t1) * t2 * 2 / 3.0;
			AsY = (H - t2) * t1 * 2 / 3.0;

			double AreaA = A;

			double AreaXX = B1 * t2 * (0.5 * B1 + t1) + 0.5 * H * System.Math.Pow(t1, 2);
			// Centroid coordinates from first moments. In the equal-leg example both come out
			// about 28.68.
			double x_stick = (H * t1 * H / 2D + B1 / 2 * System.Math.Pow(t2, 2)) / AreaA;
			double y_stick = AreaXX / AreaA;


			double areax1 = B1 * t2;
			double areaX2 = H * t1;

			double mainPlate_left_side = System.Math.Abs(B1 / 2.0 + t1 - y_stick); // 断面重心からメインプレートの左の面までの距離
			double mainPlate_right_side = System.Math.Abs(t1 / 2.0 - y_stick); // 断面重心からメインプレートの右の面までの距離
			double max_side = System.Math.Max(y_stick, System.Math.Abs(B - y_stick)); // 大きいほうの値

			double subPlate_top_side = System.Math.Abs(t2 / 2.0 - x_stick);   // 断面重心からサブプレートの上の面までの距離
			double subPlate_bottom_side = System.Math.Abs(H / 2.0 - x_stick); // 断面重心からサブプレートの下の面までの距離
			double subPlate_max_side = System.Math.Max(x_stick, System.Math.Abs(H - x_stick)); // 大きいほうの値


			// X軸に対するモーメントを計算
			double rX1 = B1 * t2 * t2 * t2 / 12 + areax1 * subPlate_top_side * subPlate_top_side;
			double rX2 = H * H * H * t1 / 12 + areaX2 * subPlate_bottom_side * subPlate_bottom_side;
			double rXX = rX1 + rX2;

			// Y軸に対するモーメントを計算
			double rY1 = t2 * B1 * B1 * B1 / 12 + areax1 * mainPlate_left_side * mainPlate_left_side;
			double rY2 = H * t1 * t1 * t1 / 12 + areaX2 * mainPlate_right_side * mainPlate_right_side;
			double rYY = rY1 + rY2;

			// An angle has one root fillet, so a single fillet area and inertia are added.
			if (r > 0)
			{
				double areaA = 0.214602 * System.Math.Pow(r, 2);
				double areaI = 0.00754511 * System.Math.Pow(r, 4);
				double cX = x_stick - t1 - 0.223368 * r; // 二番目の四角〖横穴分〗の重心位置求める
				double cY = y_stick - t2 - 0.223368 * r;

				// 重ね合わせの開始
				double rYY1 = rYY + areaI + areaA * cX * cX;
				double rXX1 = rXX + areaI + areaA * cY * cY;
				A = A + areaA;
				// ZX and iX come from rYY with max_side, and ZY and iY come from rXX with
				// subPlate_max_side, matching the no-fillet branch.
				ZX = rYY1 / max_side;
				iX = System.Math.Sqrt(rYY1 / A);
				ZY = rXX1 / subPlate_max_side;
				iY = System.Math.Sqrt(rXX1 / A);
			}
			else
			{
				ZX = rYY / max_side;
				iX = System.Math.Sqrt(rYY / A);
				ZY = rXX / subPlate_max_side;
				iY = System.Math.Sqrt(rXX / A);
			}
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="t1"></param>
		/// <param name="t2"></param>
		/// <param name="r"></param>
		/// <param name="A"></param>
		/// <param name="Z"></param>
		/// <param name="i"></param>
		static void calcLSteel_nest(double H, double B, double t1, double t2, double r, double A, out double Z, out double i)
		{
			// calcLSteel_nest
			double cB1 = B - t1;
			// Uses the same centroid formula as CalcLSteel. I1 sums (b·c³)/3 terms about the
			// centroidal axis, and Z divides by the farther fiber. A comes from the caller.
			double distanceOfCoG = (t1 * System.Math.Pow(H, 2) + cB1 * System.Math.Pow(t2, 2)) / (2 * (t1 * H + cB1 * t2));
			double cB3 = H - distanceOfCoG;
			double cB2 = distanceOfCoG - t2;
			double I1 = (B * System.Math.Pow(distanceOfCoG, 3) - cB1 * System.Math.Pow(cB2, 3) + t1 * System.Math.Pow(cB3, 3)) / 3D;

			Z = I1 / System.Math.Max(distanceOfCoG, cB3);
			i = System.Math.Sqrt(I1 / A);
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="H"></param>
		/// <param name="B"></param>
		/// <param name="tw"></param>
		/// <param name="tf"></param>
		/// <param name="r"></param>
		/// <param name="fflange"></param>
		/// <param name="sectionProportion"></param>
		/// <param name="a"></param>
		/// <param name="weakZ"></param>
		/// <param name="weaki"></param>
		/// <param name="strongi"></param>
		/// <param name="lb"></param>
		/// <param name="my"></param>
		/// <param name="iw"></param>
		/// <param name="j"></param>
		/// <param name="mePerC"></param>
		public static void CalcFcFtParameter(
			double H, double B, double tw, double tf, double r,
			double fflange, dat_SectionProportionType sectionProportion, double a,
			double weakZ, double weaki, double strongi, double lb,
			out double my, out double iw, out double j, out double mePerC)
		{
			// cD1x is the distance between flange centers, and cA1v turns area a and radius weaki
			// into a weak-axis moment of inertia.
			double cD1x = H - tf;                                   // 梁断面図心から梁上端への距離（cm)
			double cA1v = a * System.Math.Pow(weaki, 2);    // 梁フランジ座屈に対する弱軸周り断面モーメント
			// Only H and C sections get values. Every other type returns zeros for all four
			// outputs.
			if (sectionProportion == dat_SectionProportionType.H
				|| sectionProportion == dat_SectionProportionType.C)
			{
				// 断面性能Do_kei_nouriku.c
				if (sectionProportion == dat_SectionProportionType.H)
				{
					my = fflange * weakZ; // 弱軸の断面係数を使う

					// The I-section warping constant form Iy·h²/4, with h the distance between
					// flange centers.
					iw = cA1v * System.Math.Pow(cD1x, 2) / 4;

					// The torsion constant is the sum of b·t³/3 over both flanges and the web.
					j = (2 * B * System.Math.Pow(tf, 3) + cD1x * System.Math.Pow(tw, 3)) / 3;
				}
				else
				{
					double cD2ya = H - tf;
					double cD2yc = B - tw / 2;
					double cA2xa = a * System.Math.Pow(strongi, 2);
					double cD2yay = (2 * tf * System.Math.Pow(B, 2) + System.Math.Pow(tw, 2) * cD2ya) / (2 * a);
					my = fflange * weakZ;
					iw = System.Math.Pow(cD2ya, 2) / 4 * (cA1v + System.Math.Pow(cD2yay - tw / 2, 2) * a * (1 - System.Math.Pow(cD2ya, 2) * a / (4 * cA2xa)));

					j = (2 * cD2yc * System.Math.Pow(tf, 3) + cD2ya * System.Math.Pow(tw, 3)) / 3;
				}

				// mePerC = √(π⁴E²·Iy·Iw/lb⁴ + π²E·Iy·G·J/lb²). lb must be nonzero, or the terms
				// become infinite.
				double cT = System.Math.Pow(Math.PI, 4) * Common.STEEL_YOUNG_MODULUS * cA1v * Common.STEEL_YOUNG_MODULUS * iw / System.Math.Pow(lb, 4);
				double cV = Math.PI * Math.PI * Common.STEEL_YOUNG_MODULUS * cA1v * Common.STEEL_TRANSVERSE_ELASTICITY_MODULUS * j / System.Math.Pow(lb, 2);
				mePerC = System.Math.Sqrt(cT + cV);
			}
			else
			{
				my = 0;
				iw = 0;
				j = 0;
				mePerC = 0;
			}
		}

		/// <summary>
		/// 任意のEnumから、Enumのリストを生成します。
		/// </summary>
		/// <typeparam name="ENUM"></typeparam>
		/// <returns></returns>
		public static List<ENUM> GetEnumList<ENUM>()
		{
			// Values come in Enum.GetValues order, which sorts them by their underlying value.
			return ((ENUM[])System.Enum.GetValues(typeof(ENUM))).ToList();
		}

		/// <summary>
		/// Together with the overload below, this converts between the consider/not-consider enum
		/// and a checkbox bool.
		/// </summary>
		public static bool CheckedStatus(STANEnableType 考慮可否)
		{
			return 考慮可否 == STANEnableType.考慮する;
		}

		public static STANEnableType CheckedStatus(bool checkedStatus)
		{
			return checkedStatus ? STANEnableType.考慮する : STANEnableType.考慮しない;
		}

		/// <summary>
		/// Empty arguments give false. Passing a null array itself throws.
		/// </summary>
		public static bool HasAnyValue(params object[] objs)
		{
			return objs.Any(x => x != null);
		}

		/// <summary>
		/// True when every present value comes before the first gap. [1,2,null] and an empty list
		/// give true, while [1,null,3] and [null,1] give false.
		/// </summary>
		public static bool CheckFillData(List<int?> vals)
		{
			var hasEmptyFlg = false;
			foreach (var itm in vals)
			{
				if (itm.HasValue)
				{
					if (hasEmptyFlg)
					{
						return false;
					}
					else
					{
						continue;
					}
				}
				else
				{
					hasEmptyFlg = true;
				}
			}

			return true;
		}

		/// <summary>
		/// CalcValUtil.c
		/// </summary>
		/// <param name="m1"></param>
		/// <param name="m2"></param>
		/// <param name="memberLength"></param>
		/// <param name="distance"></param>
		public static void SetEditM(ref double m1, double m2, double memberLength, double distance)
		{
			// Linear interpolation from m1 toward m2 at the given distance. It overwrites m1, and
			// memberLength must be nonzero. Example: m1=10, m2=20, length 4, distance 1 gives
			// 12.5.
			double delta = (m2 - m1) / memberLength;
			m1 = m1 + delta * distance;
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="exeName"></param>
		/// <param name="propertyFilePath">書き込むべきパスを入れる</param>
		/// <param name="loadcaseFilePath">書き込むべきパスを入れる</param>
		/// <param name="mr_ps_outFilePath">書き込むべきパスを入れる</param>
		/// <returns></returns>
		public static int ExecProcess(string exeName, string propertyFilePath, string loadcaseFilePath, string mr_ps_outFilePath)
		{
			// The executable is looked up next to this assembly, not in the working directory.
			var myPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			if (!System.IO.File.Exists(Path.Combine(myPath, exeName)))
			{
				UIUtil.ShowMessageBox("実行ファイルが存在しません :{0}", Path.Combine(myPath, exeName));
				return -1;
			}

			var fileName = Path.Combine(myPath, exeName);

			// propertyとloadcaseは省略可能だが、本来の利用方法に合わせるために省略はしない
			if (!System.IO.File.Exists(propertyFilePath))
			{
				UIUtil.ShowMessageBox("ファイルが存在しません :{0}", propertyFilePath);
				return -1;
			}

			if (!System.IO.File.Exists(loadcaseFilePath))
			{
				UIUtil.ShowMessageBox("ファイルが存在しません :{0}", loadcaseFilePath);
				return -1;
			}

			System.IO.File.Delete(mr_ps_outFilePath);
			if (File.Exists(mr_ps_outFilePath))
			{
				File.Delete(mr_ps_outFilePath);
			}

			// Only the two input paths are passed to the process. The output path is used for
			// capturing stdout.
			var args = string.Format("\"{0}\" \"{1}\" ", propertyFilePath, loadcaseFilePath);

			System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
			psInfo.FileName = fileName;
			psInfo.Arguments = args;
			psInfo.CreateNoWindow = true; // cnolesウィンドウを表示しない
			psInfo.UseShellExecute = false; // シェル機能を使用しない。
			psInfo.WorkingDirectory = Directory.GetCurrentDirectory(); // カレントディレクトリ
			// Stdout is read to the end before WaitForExit, so the child cannot block on a full
			// output pipe.
			psInfo.RedirectStandardOutput = true;

			try
			{
				System.Diagnostics.Process processObj = new System.Diagnostics.Process();
				processObj.StartInfo = psInfo;

				processObj.Start();
				var output = processObj.StandardOutput.ReadToEnd();

				// プロセス終了まで待つ．
				processObj.WaitForExit();

				// The captured output is written in Shift-JIS, replacing the file deleted above.
				File.WriteAllText(mr_ps_outFilePath, output, Common.SHIFT_JIS);

				return processObj.ExitCode;
			}
			catch
			{
				// -1 means a missing file, -999 means an exception, and any other value is the
				// process's exit code.
				return -999;
			}
		}

		/// <summary>
		/// A steel type absent from the chosen table throws KeyNotFoundException.
		/// </summary>
		public static double GetFValue(SteelType 鋼材種別, bool isThin)
		{
			if (isThin)
			{
				return Util.ThinDic[鋼材種別];
			}
			else
			{
				return Util.HeavyDic[鋼材種別];
			}
		}

		public static void ConvertEncoding(string filePath, Encoding srcEncode, Encoding destEncode)
		{
			// The file is decoded with srcEncode and rewritten in place with destEncode.
			// Characters destEncode cannot represent are replaced according to its fallback.
			string str = File.ReadAllText(filePath, srcEncode);
			byte[] bytes = srcEncode.GetBytes(str);
			byte[] bytesNew = Encoding.Convert(srcEncode, destEncode, bytes);
			string strNew = destEncode.GetString(bytesNew);
			File.WriteAllText(filePath, strNew, destEncode);
		}

		public static Dictionary<int, AnalysisCaseType> GetAnalysisCaseTypeDic(MR_Control mr_control)
		{
			var dic = new Dictionary<int, AnalysisCaseType>();

			// Calls run in this order and the first registration of a number wins. For example,
			// Case1=1 and Case2=1 give {1: Long}.
			setAnalysisCaseType(mr_control.Case1, dic, AnalysisCaseType.Long);
			setAnalysisCaseType(mr_control.Case2, dic, AnalysisCaseType.ShortXPlus);
			setAnalysisCaseType(mr_control.Case3, dic, AnalysisCaseType.ShortXMinus);
			setAnalysisCaseType(mr_control.Case4, dic, AnalysisCaseType.ShortYPlus);
			setAnalysisCaseType(mr_control.Case5, dic, AnalysisCaseType.ShortYMinus);

			return dic;
		}

		public static void setAnalysisCaseType(int? caseNo, Dictionary<int, AnalysisCaseType> dic, AnalysisCaseType analysisCaseType)
		{
			// Null or zero case numbers are skipped, and a number already present keeps its
			// earlier type.
			if (caseNo != null && caseNo.Value != 0 && !dic.ContainsKey(caseNo.Value))
			{
				dic.Add(caseNo.Value, analysisCaseType);
			}
		}
	}
}
