using System;

namespace PELTERA.XSection
{

    /// <summary>
    /// 材料に関する入力項目
    /// </summary>
    public class StanModel_M_Material
    {

        /// <summary>
        /// はり軸方向ヤング係数
        /// </summary>
        public Nullable<Int32> Prop1
        {
            // Null is a distinct state from zero here, so an empty entry stays null instead of
            // becoming 0.
            get; set;
        }

        /// <summary>
        /// はり軸方向ポアソン比
        /// </summary>
        public Nullable<Double> Prop2
        {
            get; set;
        }

        /// <summary>
        /// はり軸方向設計基準強度
        /// </summary>
        public Nullable<Double> Prop3
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Int32? Prop4
        {
            // Prop4 to Prop11 alternate Int32 and Double in pairs, so swapping the types of
            // neighbours breaks every reader of this pair layout.
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度度
        /// </summary>
        public Double? Prop5
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Int32? Prop6
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Double? Prop7
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Int32? Prop8
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Double? Prop9
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Int32? Prop10
        {
            get; set;
        }

        /// <summary>
        /// 柱主筋の方強度
        /// </summary>
        public Double? Prop11
        {
            get; set;
        }

        /// <summary>
        /// 梁の鋼材種類
        /// </summary>
        public SteelType 梁フランジ鋼材種別
        {
            // SteelType is not nullable here, so an unset grade reads as the enum's default value
            // rather than as missing.
            get; set;
        }

        /// <summary>
        /// 梁の鋼材種類
        /// </summary>
        public SteelType 梁ウェブ鋼材種別
        {
            get; set;
        }

        /// <summary>
        /// 柱の鋼材種類
        /// </summary>
        public SteelType 柱フランジ鋼材種別
        {
            get; set;
        }

        /// <summary>
        /// 柱の鋼材種類
        /// </summary>
        public SteelType 柱ウェブ鋼材種別
        {
            get; set;
        }

        /// <summary>
        /// 計算に用いる材料の比重
        /// </summary>
        public Nullable<Double> Prop16
        {
            // Nullable like the other material values; a null means no value was entered.
            get; set;
        }
    }
}
