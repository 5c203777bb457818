using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// 壁倍率設定
    /// </summary>
    public class NrWallMagnification
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NrWallMagnification()
        {
            this.NodeList = new List<int>();
            Magnification = 0;
            I = 0;
            L = 0;
            w = 0;
            E = 0;
            SectionName = string.Empty;
            memberNo = 0;
        }

        /// <summary>
        /// 剛床構成節点番号
        /// </summary>
        List<int> _NodeList;
        public List<int> NodeList
        {
            get { return this._NodeList; }
            set { this._NodeList = value; }
        }

        /// <summary>
        /// 壁量
        /// </summary>
        public double Magnification { get; set; }

        /// <summary>
        /// 断面二次モーメント
        /// </summary>
        public double I { get; set; }

        /// <summary>
        /// The constructor does not set Ay, so it stays at the default 0.
        /// </summary>
        public double Ay { get; set; }

        /// <summary>
        /// 壁長
        /// </summary>
        public double w { get; set; }

        /// <summary>
        /// 壁長
        /// </summary>
        public double L { get; set; }

        /// <summary>
        /// ヤング係数
        /// </summary>
        public double E { get; set; }

        /// <summary>
        /// 形状
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 許容せん断参考値を出力したときの仮想部材番号  0:並天井 1:勾配天井
        /// </summary>
        public int memberNo { get; set; }
    }
}
