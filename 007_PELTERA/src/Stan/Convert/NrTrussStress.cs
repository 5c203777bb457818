using System;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// One brace's axial force under one load case, looked up by member number and load case.
    /// </summary>
    public class NrTrussStress
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NrTrussStress()
        {
            this.MemberNum = 0;
            this.LoadCase = eLoadCase.Long;
            this.AxialForce = 0;
        }

        /// <summary>
        /// ブレース部材番号
        /// </summary>
        private int /*ブレース部材番号*/_MemberNum;
        public int MemberNum
        {
            get { return /*ブレース部材番号*/this._MemberNum; }
            set { /*ブレース部材番号*/this._MemberNum = value; }
        }

        /// <summary>
        /// 荷重ケース名称
        /// </summary>
        public eLoadCase LoadCase { get; set; }

        /// <summary>
        /// 荷重ケース番号
        /// </summary>
        private int /*荷重ケース番号*/_LoadCaseNum;
        public int LoadCaseNum
        {
            get { return /*荷重ケース番号*/this._LoadCaseNum; }
            set { /*荷重ケース番号*/this._LoadCaseNum = value; }
        }

        /// <summary>
        /// 軸方向力
        /// </summary>
        public double AxialForce { get; set; }
    }
}
