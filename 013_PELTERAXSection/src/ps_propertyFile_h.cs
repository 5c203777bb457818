/*
 * Holds a .property section data file as text lines and parsed rows, one row per member, element
 * type, section, position and direction. Each row carries dimensions H, B, Tw, Tf and R, plus A,
 * AsX, AsY, ZX, ZY, iX and iY, lengths Lk and Lb, and related values.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 部材防錆kgf-cm(断面データファイル)(.propertyファイル)に該当するクラスです。
    /// </summary>
    public class MR_propertyFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_propertyData> Datas { get; set; }

        public MR_propertyFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_propertyData>();
        }
    }

    /// <summary>
    /// 部材防錆kgf-cm(断面データファイル)(.propertyファイル)について、
    /// データ行1行分を表すクラスです。
    /// </summary>
    public class MR_propertyData
    {
        public int 部材番号 { get; set; }
        public CrossSectionElementType 部材種別 { get; set; }
        public MemberTrussType 要素種別 { get; set; }
        public string 断面ID { get; set; }
        public SectionPositionType 断面位置 { get; set; }
        public VerificationAngleType 検定方向 { get; set; }
        public dat_SectionProportionType 断面形状 { get; set; }
        /// <summary>
        /// The shape dimensions are nullable and stay null unless set, while A, ZX, iX, ZY and iY
        /// are plain doubles defaulting to 0.
        /// </summary>
        public double? H { get; set; }
        public double? B { get; set; }
        public double? Tw { get; set; }
        public double? Tf { get; set; }
        public double? R { get; set; }
        public double A { get; set; }
        public double? AsX { get; set; }
        public double ZX { get; set; }
        public double iX { get; set; }
        public double? AsY { get; set; }
        public double ZY { get; set; }
        public double iY { get; set; }
        public double FFlange { get; set; }
        public double FWeb { get; set; }
        public double Lk { get; set; }
        public double Lb { get; set; }
        /// <summary>
        /// A bool flag whose false default leaves the Fb reduction off until it is set.
        /// </summary>
        public bool Fb低減する { get; set; }
        public double λ { get; set; }
        public double Myield { get; set; }
        public double Iw { get; set; }
        public double J { get; set; }
        public double MePerC { get; set; }
        /// <summary>
        /// A second set of A, ZX, iX, ZY and iY under NoDeficit names sits beside the first; AsX
        /// and AsY have no counterpart.
        /// </summary>
        public double NoDeficitA { get; set; }
        public double NoDeficitZX { get; set; }
        public double NoDeficitiX { get; set; }
        public double NoDeficitZY { get; set; }
        public double NoDeficitiY { get; set; }
    }
}
