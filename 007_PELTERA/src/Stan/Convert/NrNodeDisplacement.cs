/*
 * Holds one node's displacements and rotations about X, Y and Z for one load case, identified by
 * node number, load case enum and load case number.
 */
using System;

namespace PELTERA.Stan.Convert
{
    public class NrNodeDisplacement
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NrNodeDisplacement()
        {
            // LoadCaseNum is not assigned here and stays at 0, the int default; all other values
            // start at 0 or Long.
            this.NodeNum = 0;
            this.LoadCase = eLoadCase.Long;
            this.Displacement_x = 0;
            this.Displacement_y = 0;
            this.Displacement_z = 0;
            this.Rotation_x = 0;
            this.Rotation_y = 0;
            this.Rotation_z = 0;
        }

        /// <summary>
        /// 節点番号
        /// </summary>
        private int /*節点番号*/_NodeNum;
        public int NodeNum
        {
            get { return /*節点番号*/this._NodeNum; }
            set { /*節点番号*/this._NodeNum = value; }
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
        /// 変位 X
        /// </summary>
        public double Displacement_x { get; set; }

        /// <summary>
        /// Displacement_y and Displacement_z follow Displacement_x, and the three Rotation
        /// properties hold the matching rotations, all plain doubles with no units stated here.
        /// </summary>
        public double Displacement_y { get; set; }

        public double Displacement_z { get; set; }

        public double Rotation_x { get; set; }

        public double Rotation_y { get; set; }

        public double Rotation_z { get; set; }
    }
}
