/*
 * Holds one floor check result: member and section, the floor's X and Y lengths, shear forces per
 * load case, floor kind, strengths in X and Y, a ratio and a judgement. Values are only stored
 * here; the class computes none of them.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
	public class NrFloorVerification
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrFloorVerification()
		{
			this.MemberNum = 0;
			this.SectionSymbol = "";
			this.LengthX = 0;
			this.LengthY = 0;
			// FloorShearForces starts empty, and each NrStress in it carries its own LoadCase.
			this.FloorShearForces = new List<NrStress>();
			this.FloorKind = 0;
			this.FloorStrengthX = 0;
			this.FloorStrengthY = 0;
			this.Ratio = 0;
			// Judge starts at UNSET, so a record that was never judged can be told apart from a
			// judged one.
			this.Judge = eTestResult.UNSET;
		}

		/// <summary>
		/// 部材番号
		/// </summary>
		int _MemberNum;
		public int MemberNum
		{
			get { return this._MemberNum; }
			set { this._MemberNum = value; }
		}

		/// <summary>
		/// 断面記号
		/// </summary>
		string _SectionSymbol;
		public string SectionSymbol
		{
			get { return this._SectionSymbol; }
			set { this._SectionSymbol = value; }
		}

		double _LengthX;
		public double LengthX
		{
			get { return this._LengthX; }
			set { this._LengthX = value; }
		}

		double _LengthY;
		public double LengthY
		{
			get { return this._LengthY; }
			set { this._LengthY = value; }
		}

		List<NrStress> _FloorShearForces;
		public List<NrStress> FloorShearForces
		{
			get { return this._FloorShearForces; }
			set { this._FloorShearForces = value; }
		}

		/// <summary>
		/// FloorKind is a bare int with no named values here; 0 is only its constructor default.
		/// </summary>
		int _FloorKind;
		public int FloorKind
		{
			get { return this._FloorKind; }
			set { this._FloorKind = value; }
		}

		double _FloorStrengthX;
		public double FloorStrengthX
		{
			get { return this._FloorStrengthX; }
			set { this._FloorStrengthX = value; }
		}

		double _FloorStrengthY;
		public double FloorStrengthY
		{
			get { return this._FloorStrengthY; }
			set { this._FloorStrengthY = value; }
		}
		/// <summary>
		/// 倍率
		/// </summary>
		double _Ratio;
		public double Ratio
		{
			get { return this._Ratio; }
			set { this._Ratio = value; }
		}

		eTestResult _Judge;
		public eTestResult Judge
		{
			get { return this._Judge; }
			set { this._Judge = value; }
		}
	}
}
