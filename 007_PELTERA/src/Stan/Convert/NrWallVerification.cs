/*
 * Holds one wall check result: member and section, wall length, shear forces per load case, wall
 * magnification and strength, a ratio and a judgement. It mirrors NrFloorVerification but with one
 * length and no kind, and values are only stored here.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
	public class NrWallVerification
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrWallVerification()
		{
			this.MemberNum = 0;
			this.SectionSymbol = "";
			this.Length = 0;
			// WallShearForces starts empty, and each NrStress entry names its own load case.
			this.WallShearForces = new List<NrStress>();
			this.WallMagnification = 0;
			this.WallStrength = 0;
			this.Ratio = 0;
			// Judge starts at UNSET, so an unjudged record stands apart from a judged one.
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

		double _Length;
		public double Length
		{
			get { return this._Length; }
			set { this._Length = value; }
		}

		List<NrStress> _WallShearForces;
		public List<NrStress> WallShearForces
		{
			get { return this._WallShearForces; }
			set { this._WallShearForces = value; }
		}

		double _WallMagnification;
		public double WallMagnification
		{
			get { return this._WallMagnification; }
			set { this._WallMagnification = value; }
		}

		double _WallStrength;
		public double WallStrength
		{
			get { return this._WallStrength; }
			set { this._WallStrength = value; }
		}

		/// <summary>
		/// Ratio is stored, not derived from WallStrength or the shear forces.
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
