/*
 * Holds a section's name, B, D, area A, Iz and a material number, all starting at zero or empty.
 */
using System;

namespace PELTERA.Stan.Convert
{
	public class NrSection
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrSection()
		{
			this.SectionName = string.Empty;
			this.B = 0;
			this.D = 0;
			this.A = 0;
			this.Iz = 0;
			// MaterialNo is an int, unlike NrSectionProperty, which names its material with a
			// string.
			this.MaterialNo = 0;
		}

		/// <summary>
		/// 断面名称
		/// </summary>
		string _SectionName;
		public string SectionName
		{
			get { return this._SectionName; }
			set { this._SectionName = value; }
		}
		double _B;
		public double B
		{
			get { return this._B; }
			set { this._B = value; }
		}
		double _D;
		public double D
		{
			get { return this._D; }
			set { this._D = value; }
		}

		/// <summary>
		///  断面積
		/// </summary>
		double _A;
		public double A
		{
			get { return this._A; }
			set { this._A = value; }
		}
		double _Iz;
		public double Iz
		{
			get { return this._Iz; }
			set { this._Iz = value; }
		}


		int _MaterialNo;
		public int MaterialNo
		{
			get { return this._MaterialNo; }
			set { this._MaterialNo = value; }
		}



	}
}
