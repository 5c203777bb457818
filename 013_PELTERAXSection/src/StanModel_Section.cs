using System;

namespace PELTERA.XSection
{
    /// <summary>
    /// 断面性能の入力値
    /// </summary>
    public class StanModel_Section
    {

        /// <summary>
        /// 断面ID
        /// </summary>
        public string 断面ID
        {
            // The same ID name appears on StanModel_M_Section, so records are matched on this
            // string and its casing and spacing matter.
            get; set;
        }

        /// <summary>
        /// 材料ID
        /// </summary>
        public Int32 MaterialNo
        {
            // Non-nullable, so a section with no material number holds 0 rather than null.
            get; set;
        }


        /// <summary>
        /// 断面形状の種類
        /// </summary>
        public Int32 Type
        {
            // An Int32 kept next to the 断面形状 enum; both describe the shape and nothing here keeps
            // them consistent.
            get; set;
        }

        /// <summary>
        /// 断面形状
        /// </summary>
        public dat_SectionProportionType 断面形状
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Double P1
        {
            // P1, P2, tw, tf and r are plain Double, so dimensions that were never entered read as
            // 0.0; a check that needs them must treat 0 as missing.
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Double P2
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Double tw
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Double tf
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Double r
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> UnitWeight
        {
            // From here on values are nullable, so null means not entered and 0 remains a real
            // entered value.
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> Ky
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> Kz
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> PhiY
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> PhiZ
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> Zy
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> Zz
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Int32> ConsiderAxialDisplacement
        {
            // Held as a nullable Int32 flag rather than a bool, so null, 0 and any other value are
            // three separate states.
            get; set;
        }

        /// <summary>
        /// 詳細図断面形状
        /// </summary>
        public datDraw_SectionProportionType DrawSectionNo
        {
            // The drawing shape uses its own enum, separate from 断面形状, so the drawn section can
            // differ from the analysed one.
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> DrawP1
        {
            // DrawP1 to DrawP4 belong to DrawSectionNo, not to 断面形状, and may be null when no
            // drawing is wanted.
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> DrawP2
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> DrawP3
        {
            get; set;
        }

        /// <summary>
        /// 断面データ
        /// </summary>
        public Nullable<Double> DrawP4
        {
            get; set;
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get; set;
        }
    }


}
