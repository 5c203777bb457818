using System;

namespace PELTERA.XSection
{
    /// <summary>
    /// 断面に関する入力項目
    /// </summary>
    public class StanModel_M_Section
    {
        /// <summary>
        /// ID
        /// </summary>
        public string 断面ID
        {
            // Matches 断面ID on StanModel_Section; the two records are joined on this string.
            get; set;
        }

        /// <summary>
        /// 部材種別
        /// </summary>
        public CrossSectionElementType 部材種別
        {
            // 部材種別 is the only non-nullable value apart from the ID, so a new record starts with
            // the enum's default member type.
            get; set; 
        }

        /// <summary>
        /// ヤング係数
        /// </summary>
        public Nullable<Int32> Prop3
        {
            // Material values here are nullable, unlike the material record's steel grades, so
            // each section may leave a value unset.
            get; set;
        }

        /// <summary>
        /// ポアソン比
        /// </summary>
        public Nullable<Double> Prop4
        {
            get; set; 
        }

        /// <summary>
        /// 設計基準強度
        /// </summary>
        public Nullable<Double> Prop5
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Nullable<double> Prop6
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Nullable<double> Prop7
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Nullable<double> Prop8
        {
            get; set;
        }

        /// <summary>
        /// ？安全限界か短期許容応力度か
        /// </summary>
        public Nullable<Int32> Prop9
        {
            // Prop9, Prop10, Prop11 and Prop14 are Int32 selectors, not strengths; keep them
            // distinct from the Double strength values around them.
            get; set;
        }

        /// <summary>
        /// ？安全限界か短期許容応力度か
        /// </summary>
        public Nullable<Int32> Prop10
        {
            get; set;
        }

        /// <summary>
        /// ？安全限界か短期許容応力度か
        /// </summary>
        public Nullable<Int32> Prop11
        {
            get; set;
        }

        /// <summary>
        /// ？主筋強度
        /// </summary>
        public Nullable<Double> Prop12
        {
            get; set;
        }

        /// <summary>
        /// 鋼材種類
        /// </summary>
        public Nullable<Int32> Prop13
        {
            // Prop13 and Prop15 store a steel grade as a raw Int32, while フランジ鋼材種別 and ウェブ鋼材種別 use
            // SteelType, so converting between them is a cast.
            get; set;
        }

        /// <summary>
        /// ？安全限界か短期許容応力度か
        /// </summary>
        public Nullable<Int32> Prop14
        {
            get; set;
        }

        /// <summary>
        /// 鋼材種類
        /// </summary>
        public Nullable<Int32> Prop15
        {
            get; set;
        }

        /// <summary>
        /// 作用応力度の検定状態
        /// </summary>
        public Nullable<Int32> Prop16
        {
            get; set;
        }

        /// <summary>
        /// 基準限界状態で用いる基準強度 Fc?
        /// </summary>
        public Nullable<Double> Prop17
        {
            get; set;
        }

        /// <summary>
        /// 基準限界状態で用いる基準強度 Fc?
        /// </summary>
        public Nullable<Double> Prop18
        {
            get; set;
        }

        /// <summary>
        /// 基準限界状態で用いる基準強度 Fc?
        /// </summary>
        public Nullable<Double> Prop19
        {
            get; set;
        }

        /// <summary>
        /// フランジの鋼材種類
        /// </summary>
        public Nullable<SteelType> フランジ鋼材種別
        {
            // Nullable SteelType, so null separates an unset grade from the enum's default member.
            get; set;
        }

        /// <summary>
        /// ウェブの鋼材種類
        /// </summary>
        public Nullable<SteelType> ウェブ鋼材種別
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<mr_input_SectionProportionType> 断面形状
        {
            // Null means no shape is chosen, and the HX to Prop37 parameters that follow then have
            // no shape to belong to.
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> HX
        {
            // HX, BX, TwX, TfX and RX follow the P1, P2, tw, tf, r order of StanModel_Section but
            // are nullable here.
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> BX
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> TwX
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> TfX
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> RX
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop28
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop29
        {
            get; set;
        }

        /// <summary>
        /// ？装置規範か
        /// </summary>
        public Nullable<Int32> Prop30
        {
            // An Int32 flag among the Double shape parameters; don't treat it as a dimension.
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop31
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop32
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop33
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop34
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop35
        {
            get; set;
        }

        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop36
        {
            get; set;
        }


        /// <summary>
        /// 断面形状パラメータ
        /// </summary>
        public Nullable<Double> Prop37
        {
            get; set;
        }

        /// <summary>
        /// 断面積直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_A
        {
            // The 直接入力 values are entered directly; nothing in this record says whether they
            // override values worked out from the shape.
            get; set;
        }

        /// <summary>
        /// 断面係数直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_ZX
        {
            // ZX and ZY, AsX and AsY, iX and iY each come in pairs, one value per axis.
            get; set;
        }

        /// <summary>
        /// 断面係数直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_ZY
        {
            get; set;
        }

        /// <summary>
        /// せん断面積直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_AsX
        {
            get; set;
        }

        /// <summary>
        /// せん断面積直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_AsY
        {
            get; set;
        }

        /// <summary>
        /// 断面二次半径直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_iX
        {
            get; set;
        }

        /// <summary>
        /// 断面二次半径直接入力値
        /// </summary>
        public Nullable<Double> 直接入力_iY
        {
            get; set;
        }

        /// <summary>
        /// 曲げ材を繋げるときのトラス状態法腹材
        /// </summary>
        public Nullable<TensionElementType> TensionElement
        {
            // Nullable, so null means no element type has been chosen.
            get; set;
        }

        /// <summary>
        /// 鋼管柱の施工方法
        /// </summary>
        public Nullable<Int32> Prop46
        {
            get; set;
        }

        /// <summary>
        /// 副資材直接入力値
        /// </summary>
        public Nullable<Double> Prop47
        {
            get; set;
        }

        /// <summary>
        /// 鋼材強度直接入力値
        /// </summary>
        public Nullable<Double> Prop48
        {
            // Prop48 and Prop49 are nullable directly entered steel strengths; null means no value
            // was entered.
            get; set;
        }

        /// <summary>
        /// 鋼材強度直接入力値
        /// </summary>
        public Nullable<Double> Prop49
        {
            get; set;
        }

        /// <summary>
        /// Unlike every other member, Prop50 has no description.
        /// </summary>
        public Nullable<Double> Prop50
        {
            get; set;
        }
    }
}
