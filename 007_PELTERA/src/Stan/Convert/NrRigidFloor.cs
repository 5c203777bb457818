using PELTERA.Stan.Convert;
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// 剛床設定
    /// </summary>
    public class NrRigidFloor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NrRigidFloor()
        {
            // NodeList starts as an empty list, and every number starts at zero until the model is
            // read.
            this.NodeList = new List<int>();
            AllowableShearStress = 0;
            A = 0;
            h = 0;
            w = 0;
            E = 0;
            SectionName = string.Empty;
            floorNum = 0;
            AllowableShearStressParm = 0;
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
        /// 剛床水平剛性 Q(比較の対象となる限界耐力)
        /// </summary>
        public double AllowableShearStress { get; set; }
      

        /// <summary>
        /// 剛床対象床面積
        /// </summary>
        public double A { get; set; }

        /// <summary>
        /// kfAr1:剛床対象面積*0.8 or  kfAr2:剛床対象面積*0.95
        /// </summary>
        public double w { get; set; }

        /// <summary>
        /// 面積に乗算される係数
        /// </summary>
        public double h { get; set; }

        /// <summary>
        /// ヤング係数
        /// </summary>
        public double E { get; set; }

        /// <summary>
        /// 形状
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 剛床の床面番号
        /// </summary>
        public int floorNum { get; set; }

        /// <summary>
        /// 剛床水平剛性 Q(比較の対象となる限界耐力)
        /// </summary>
        public double AllowableShearStressParm { get; set; }

        /// <summary>
        /// 許容せん断参考値を出力したときの仮想部材番号  0:並天井 1:勾配天井
        /// </summary>
        public int memberNo { get; set; }
    }

}
