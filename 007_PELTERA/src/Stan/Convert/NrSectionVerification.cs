/*
 * Holds one member's section check for one load case: buckling lengths, slenderness and limit
 * slenderness in X and Y, then stress, allowable stress and ratio for compression, tension,
 * bending and shear, with extra bending values for the Z plane and for the combined bending
 * checks. Values are only stored; the class computes none of them.
 */
using System;

namespace PELTERA.Stan.Convert
{
	public class NrSectionVerification
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrSectionVerification()
		{
			// Every property is set here, so a new record starts at zero with LoadCase Long.
			this.MemberNum = 0;
			this.LoadCase = eLoadCase.Long;
			this.Lkx = 0;
			this.Lambdax = 0;
			this.Etax = 0;
			this.Lky = 0;
			this.Lambday = 0;
			this.Etay = 0;
			this.Sigma_c = 0;
			// _f_c, _f_t, _f_b and _f_s are public properties despite the leading underscore; each
			// backing field adds a second underscore, as in __f_c.
			this._f_c = 0;
			this.Ratio_c = 0;
			this.Sigma_t = 0;
			this._f_t = 0;
			this.Ratio_t = 0;
			this.Sigma_b = 0;
			this.Sigma_b_z = 0;
			this._f_b = 0;
			this.Ratio_b = 0;
			this.Ratio_b_z = 0;
			this.Sigma_s = 0;
			this._f_s = 0;
			this.Ratio_s = 0;
			this.Ratio_b_c = 0;
			this.Ratio_b_t = 0;
		}

		private int /*部材番号*/_MemberNum;
		public int MemberNum
		{
			get { return /*部材番号*/this._MemberNum; }
			set { /*部材番号*/this._MemberNum = value; }
		}

		private eLoadCase /*荷重ケース名称*/_LoadCase;
		public eLoadCase LoadCase
		{
			get { return /*荷重ケース名称*/this._LoadCase; }
			set { /*荷重ケース名称*/this._LoadCase = value; }
		}

		/// <summary>
		/// The X group (Lkx, Lambdax, Etax) and the Y group (Lky, Lambday, Etay) are set
		/// independently, and nothing here keeps them consistent.
		/// </summary>
		private double /*座屈長X方向*/_Lkx;
		public double Lkx
		{
			get { return /*座屈長X方向*/this._Lkx; }
			set { /*座屈長X方向*/this._Lkx = value; }
		}
		private double /*細長比X方向*/_Lambdax;
		public double Lambdax
		{
			get { return /*細長比X方向*/this._Lambdax; }
			set { /*細長比X方向*/this._Lambdax = value; }
		}
		private double /*限界細長比X方向*/_Etax;
		public double Etax
		{
			get { return /*限界細長比X方向*/this._Etax; }
			set { /*限界細長比X方向*/this._Etax = value; }
		}

		private double /*座屈長Y方向*/_Lky;
		public double Lky
		{
			get { return /*座屈長Y方向*/this._Lky; }
			set { /*座屈長Y方向*/this._Lky = value; }
		}
		private double /*細長比Y方向*/_Lambday;
		public double Lambday
		{
			get { return /*細長比Y方向*/this._Lambday; }
			set { /*細長比Y方向*/this._Lambday = value; }
		}
		private double /*限界細長比Y方向*/_Etay;
		public double Etay
		{
			get { return /*限界細長比Y方向*/this._Etay; }
			set { /*限界細長比Y方向*/this._Etay = value; }
		}

		/// <summary>
		/// Each action keeps a stress, an allowable value and a ratio as three separate properties;
		/// the ratio is stored, not computed, so changing Sigma_c does not change Ratio_c.
		/// </summary>
		private double /*圧縮応力度*/_Sigma_c;
		public double Sigma_c
		{
			get { return /*圧縮応力度*/this._Sigma_c; }
			set { /*圧縮応力度*/this._Sigma_c = value; }
		}
		private double /*圧縮許容応力度*/__f_c;
		public double _f_c
		{
			get { return /*圧縮許容応力度*/this.__f_c; }
			set { /*圧縮許容応力度*/this.__f_c = value; }
		}
		private double /*圧縮検定値*/_Ratio_c;
		public double Ratio_c
		{
			get { return /*圧縮検定値*/this._Ratio_c; }
			set { /*圧縮検定値*/this._Ratio_c = value; }
		}

		private double /*引張応力度*/_Sigma_t;
		public double Sigma_t
		{
			get { return /*引張応力度*/this._Sigma_t; }
			set { /*引張応力度*/this._Sigma_t = value; }
		}
		private double /*引張許容応力度*/__f_t;
		public double _f_t
		{
			get { return /*引張許容応力度*/this.__f_t; }
			set { /*引張許容応力度*/this.__f_t = value; }
		}
		private double /*引張検定値*/_Ratio_t;
		public double Ratio_t
		{
			get { return /*引張検定値*/this._Ratio_t; }
			set { /*引張検定値*/this._Ratio_t = value; }
		}

		private double /*曲げ応力度*/_Sigma_b;
		public double Sigma_b
		{
			get { return /*曲げ応力度*/this._Sigma_b; }
			set { /*曲げ応力度*/this._Sigma_b = value; }
		}
		/// <summary>
		/// Sigma_b_z and Ratio_b_z cover the Z plane, but there is no separate allowable value for
		/// it; only _f_b exists for bending.
		/// </summary>
		private double /*曲げ応力度Z面内*/_Sigma_b_z;
		public double Sigma_b_z
		{
			get { return /*曲げ応力度Z面内*/this._Sigma_b_z; }
			set { /*曲げ応力度Z面内*/this._Sigma_b_z = value; }
		}
		private double /*曲げ許容応力度*/__f_b;
		public double _f_b
		{
			get { return /*曲げ許容応力度*/this.__f_b; }
			set { /*曲げ許容応力度*/this.__f_b = value; }
		}
		private double /*曲げ検定値*/_Ratio_b;
		public double Ratio_b
		{
			get { return /*曲げ検定値*/this._Ratio_b; }
			set { /*曲げ検定値*/this._Ratio_b = value; }
		}
		/// <summary>
		/// Ratio_b_z has no description of its own; it pairs with Sigma_b_z.
		/// </summary>
		private double _Ratio_b_z;
		public double Ratio_b_z
		{
			get { return _Ratio_b_z; }
			set { _Ratio_b_z = value; }
		}

		private double /*せん断応力度*/_Sigma_s;
		public double Sigma_s
		{
			get { return /*せん断応力度*/this._Sigma_s; }
			set { /*せん断応力度*/this._Sigma_s = value; }
		}
		private double /*せん断許容応力度*/__f_s;
		public double _f_s
		{
			get { return /*せん断許容応力度*/this.__f_s; }
			set { /*せん断許容応力度*/this.__f_s = value; }
		}
        
		private double /*せん断検定値*/_Ratio_s;
		public double Ratio_s
		{
			get { return /*せん断検定値*/this._Ratio_s; }
			set { /*せん断検定値*/this._Ratio_s = value; }
		}

		/// <summary>
		/// 曲げ圧縮[Ft]作成用
		/// </summary>
		private double _Ratio_b_c;
		/// <summary>
		/// Ratio_b_c and Ratio_b_t are not tied to Ratio_b or to the compression and tension
		/// ratios; each is set on its own.
		/// </summary>
		public double Ratio_b_c
		{
			get { return _Ratio_b_c; }
			set { _Ratio_b_c = value; }
		}

		/// <summary>
		/// 曲げ引張[Ft]作成用
		/// </summary>
		private double _Ratio_b_t;
		public double Ratio_b_t
		{
			get { return _Ratio_b_t; }
			set { _Ratio_b_t = value; }
		}
	}
}
