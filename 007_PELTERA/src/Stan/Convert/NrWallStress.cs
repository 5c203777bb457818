using System;

namespace PELTERA.Stan.Convert
{
	/// <summary>
	/// 軸せん断応力度情報
	/// </summary>
	public class NrWallStress
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrWallStress()
		{
			this.MemberNum = 0;
			this.LoadCase = eLoadCase.Long;
			this.AxialForce = 0;
			this.Shear_y = 0;
			// u means the upper end and l the lower end. GetBendingMomentWall returns the lower
			// value first.
			this.u_Moment_z = 0;
			this.l_Moment_z = 0;
		}

		/// <summary>
		/// 部材番号
		/// </summary>
		private int /*部材番号*/_MemberNum;
		public int MemberNum
		{
			get { return /*部材番号*/this._MemberNum; }
			set { /*部材番号*/this._MemberNum = value; }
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
		/// 軸方向表面応力度
		/// </summary>
		public double AxialForce { get; set; }

		/// <summary>
		/// せん断応力度
		/// </summary>
		public double Shear_y { get; set; }

		/// <summary>
		/// 曲げ応力度(面内)
		/// </summary>
		public double u_Moment_z { get; set; }

		/// <summary>
		/// 曲げ応力度(面内)
		/// </summary>
		public double l_Moment_z { get; set; }

		/// <summary>
		/// y方向断面力による面直方向の断面力　下部左端
		/// </summary>
		private double _LowerLeft_Stress_v;
		/// <summary>
		/// These four corner values are not set by the constructor, so they stay at the default 0
		/// until assigned.
		/// </summary>
		public double LowerLeft_Stress_v
		{
			get { return _LowerLeft_Stress_v; }
			set { _LowerLeft_Stress_v = value; }
		}

		/// <summary>
		/// y方向断面力による面直方向の断面力　下部右端
		/// </summary>
		private double _LowerRight_Stress_v;
		public double LowerRight_Stress_v
		{
			get { return _LowerRight_Stress_v; }
			set { _LowerRight_Stress_v = value; }
		}

		/// <summary>
		/// y方向断面力による面直方向の断面力　上部左端
		/// </summary>
		private double _UpperLeft_Stress_v;
		public double UpperLeft_Stress_v
		{
			get { return _UpperLeft_Stress_v; }
			set { _UpperLeft_Stress_v = value; }
		}

		/// <summary>
		/// y方向断面力による面直方向の断面力　上部右端
		/// </summary>
		private double _UpperRight_Stress_v;
		public double UpperRight_Stress_v
		{
			get { return _UpperRight_Stress_v; }
			set { _UpperRight_Stress_v = value; }
		}
	}
}
