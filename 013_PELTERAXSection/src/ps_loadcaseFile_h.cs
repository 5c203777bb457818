/*
 * Holds a .loadcase file as its text lines and parsed rows. Each row carries one calculation case,
 * load type, member, element type and section position, with the axial force, shears and moments,
 * and C and pLambdaB values per axis.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 荷重ケース別断面検定出力用(.loadcaseファイル)に該当するクラスです。
    /// </summary>
    public class MR_loadcaseFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_loadcaseData> Datas { get; set; }

        public MR_loadcaseFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_loadcaseData>();
        }
    }

    /// <summary>
    /// 荷重ケース別断面検定出力用(.loadcaseファイル)について、
    /// データ行1行分を表すクラスです。
    /// </summary>
    public class MR_loadcaseData
    {
        public int CalculationCaseNo { get; set; }
        public LoadCaseType 荷重種別 { get; set; }
        public int 部材番号 { get; set; }
        public MemberTrussType 要素種別 { get; set; }
        public SectionPositionType 断面位置 { get; set; }
        public double N { get; set; }
        /// <summary>
        /// By name, each component is paired with an axis: Qy and Mz with X, and Qz and My with Y.
        /// </summary>
        public double Qy_useX { get; set; }
        public double Qz_useY { get; set; }
        public double Mz_useX { get; set; }
        public double My_useY { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }
        public double pLambdaBx { get; set; }
        public double pLambdaBy { get; set; }
    }
}
