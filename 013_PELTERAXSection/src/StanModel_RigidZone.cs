using System;

namespace PELTERA.XSection
{
    /// <summary>
    /// H-0010 支点接合部・高さに関する入力項目
    /// </summary>
    public class StanModel_RigidZone
    {
        /// <summary>
        /// 剛域番号
        /// </summary>
        public Int32 剛域番号
        {
            // Non-nullable, so a new record has number 0 until one is assigned.
            get; set;
        }

        /// <summary>
        /// 柱幅
        /// </summary>
        public Nullable<Double> yi
        {
            // yi and yj hold i-end and j-end values as a pair; null means none was entered for
            // that end.
            get; set;
        }

        /// <summary>
        /// 柱幅
        /// </summary>
        public Nullable<Double> yj
        {
            get; set;
        }

        /// <summary>
        /// 梁高さ
        /// </summary>
        public Nullable<Double> zi
        {
            // zi and zj are the i-end and j-end pair for the other direction, each separately
            // nullable.
            get; set;
        }

        /// <summary>
        /// 梁高さ
        /// </summary>
        public Nullable<Double> zj
        {
            get; set;
        }

    }
}
