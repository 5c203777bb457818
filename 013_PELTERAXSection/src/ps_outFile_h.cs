/*
 * Holds a seismic section property list as its text lines and parsed rows, with one header row
 * before the data. Each row identifies the case, member, section and position, then carries
 * lengths, forces, allowable stresses, ratios and acting stresses.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 地震時の断面諸量一覧(.outファイル)に該当するクラスです。
    /// </summary>
    public class MR_PS_OUTFile
    {
        /// <summary>
        /// 見出し行の行数
        /// </summary>
        public static readonly int HEADER_ROW_COUNT = 1;

        /// <summary>
        /// FileLines and Datas start empty and are filled separately; nothing in this class links a
        /// line to its row.
        /// </summary>
        public List<string> FileLines { get; set; }
        public List<MR_PS_OUTData> Datas { get; set; }

        public MR_PS_OUTFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_PS_OUTData>();
        }
    }

    /// <summary>
    /// 地震時の断面諸量一覧(.outファイル)について、データ行1行分を表すクラスです。
    /// </summary>
    public class MR_PS_OUTData
    {
        /// <summary>
        /// データ列数
        /// </summary>
        public static readonly int COLCOUNT = 49;

        /// <summary>
        /// COLCOUNT's 49 equals the number of properties from here down to τY, so the two stay in
        /// step only if they change together.
        /// </summary>
        public int CalculationCaseNo { get; set; }
        public int 部材番号 { get; set; }
        public CrossSectionElementType 部材種別 { get; set; }
        public MemberTrussType 要素種別 { get; set; }
        public string 断面ID { get; set; }
        public SectionPositionType 断面位置 { get; set; }
        public LoadCaseType 荷重種別 { get; set; }
        public dat_SectionProportionType 断面形状 { get; set; }
        public VerificationAngleType 検定方向 { get; set; }
        /// <summary>
        /// The numeric values are plain doubles defaulting to 0, so an unfilled field cannot be
        /// told apart from a real zero.
        /// </summary>
        public double C { get; set; }
        public double Iw { get; set; }
        public double J { get; set; }
        public double LK { get; set; }
        public double MX { get; set; }
        public double MY { get; set; }
        public double N { get; set; }
        public double QX { get; set; }
        public double QY { get; set; }
        /// <summary>
        /// Bending allowable stresses come per axis X and Y in base, L and S forms, while fc, fs
        /// and ft each have a base value with L and S variants.
        /// </summary>
        public double fbX { get; set; }
        public double fbY { get; set; }
        public double fbLX { get; set; }
        public double fbLY { get; set; }
        public double fbSX { get; set; }
        public double fbSY { get; set; }
        public double fbNu { get; set; }
        public double fc { get; set; }
        public double fcL { get; set; }
        public double fcS { get; set; }
        public double fs { get; set; }
        public double fsL { get; set; }
        public double fsS { get; set; }
        public double ft { get; set; }
        public double ftL { get; set; }
        public double ftS { get; set; }
        public double pLambdaB { get; set; }
        public double strongFb { get; set; }
        public double Λ { get; set; }
        public double αb { get; set; }
        public double αc { get; set; }
        public double αcb { get; set; }
        public double αcbs { get; set; }
        public double αs { get; set; }
        public double lambdaB { get; set; }
        public double ν { get; set; }
        public double σbX { get; set; }
        public double σbY { get; set; }
        public double σc { get; set; }
        public double τX { get; set; }
        public double τY { get; set; }
    }
}
