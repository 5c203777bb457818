using System;

namespace PELTERA.Stan.Convert
{
	/// <summary>
	/// Support reactions at one node under one load case: three forces followed by three moments.
	/// </summary>
	public class NrReaction
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrReaction()
		{
			this.NodeNum = 0;
			this.LoadCase = eLoadCase.Long;
			this.ReactionX = 0;
			this.ReactionY = 0;
			this.ReactionZ = 0;
			this.ReactionXR = 0;
			this.ReactionYR = 0;
			this.ReactionZR = 0;
		}

		/// <summary>
		/// A node number together with a load case identifies one record.
		/// </summary>
		private int /*節点番号*/_NodeNum;
		public int NodeNum
		{
			get { return /*節点番号*/this._NodeNum; }
			set { /*節点番号*/this._NodeNum = value; }
		}

		private eLoadCase /*荷重ケース名称*/_LoadCase;
		public eLoadCase LoadCase
		{
			get { return /*荷重ケース名称*/this._LoadCase; }
			set { /*荷重ケース名称*/this._LoadCase = value; }
		}

		private int /*荷重ケース番号*/_LoadCaseNum;
		public int LoadCaseNum
		{
			get { return /*荷重ケース番号*/this._LoadCaseNum; }
			set { /*荷重ケース番号*/this._LoadCaseNum = value; }
		}

		private double /*反力 X*/_ReactionX;
		public double ReactionX
		{
			get { return /*反力 X*/this._ReactionX; }
			set { /*反力 X*/this._ReactionX = value; }
		}
		private double /*反力 Y*/_ReactionY;
		public double ReactionY
		{
			get { return /*反力 Y*/this._ReactionY; }
			set { /*反力 Y*/this._ReactionY = value; }
		}
		private double /*反力 Z*/_ReactionZ;
		public double ReactionZ
		{
			get { return /*反力 Z*/this._ReactionZ; }
			set { /*反力 Z*/this._ReactionZ = value; }
		}
		private double /*モーメント反力 X*/_ReactionXR;
		public double ReactionXR
		{
			get { return /*モーメント反力 X*/this._ReactionXR; }
			set { /*モーメント反力 X*/this._ReactionXR = value; }
		}
		private double /*モーメント反力 Y*/_ReactionYR;
		public double ReactionYR
		{
			get { return /*モーメント反力 Y*/this._ReactionYR; }
			set { /*モーメント反力 Y*/this._ReactionYR = value; }
		}
		private double /*モーメント反力 Z*/_ReactionZR;
		public double ReactionZR
		{
			get { return /*モーメント反力 Z*/this._ReactionZR; }
			set { /*モーメント反力 Z*/this._ReactionZR = value; }
		}
	}
}
