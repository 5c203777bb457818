/*
 * Holds the properties of one section under a section name and a material name: B, D, A, AWX, AWY,
 * IX, IY, ZX and ZY. Every value starts at zero or an empty string.
 */
using System;

namespace PELTERA.Stan.Convert
{
	public class NrSectionProperty
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrSectionProperty()
		{
			// Strings start empty rather than null.
			this.SectionName = string.Empty;
			this.MaterialName = string.Empty;
			this.B = 0;
			this.D = 0;
			this.A = 0;
            this.AWX = 0;
            this.AWY = 0;
			this.IX = 0;
            this.IY = 0;
			this.ZX = 0;
            this.ZY = 0;
		}

		string _SectionName;
		public string SectionName
		{
			get { return this._SectionName; }
			set { this._SectionName = value; }
		} 

		string _MaterialName;
		public string MaterialName
		{
			get { return this._MaterialName; }
			set { this._MaterialName = value; }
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
		double _A;
		public double A
		{
			get { return this._A; }
			set { this._A = value; }
		}
        /// <summary>
        /// The public names are upper case while the backing fields are _Aw_x, _Aw_y, _Ix, _Iy, _Zx
        /// and _Zy, so a search for one spelling will not find the other.
        /// </summary>
        double _Aw_x;
        public double AWX
        {
            get { return this._Aw_x; }
            set { this._Aw_x = value; }
        }
        double _Aw_y;
        public double AWY
        {
            get { return this._Aw_y; }
            set { this._Aw_y = value; }
        }
		double _Ix;
		public double IX
		{
			get { return this._Ix; }
			set { this._Ix = value; }
		}
		double _Iy;
		public double IY
		{
			get { return this._Iy; }
			set { this._Iy = value; }
		}
		double _Zx;
		public double ZX
		{
			get { return this._Zx; }
			set { this._Zx = value; }
		}
		double _Zy;
		public double ZY
		{
			get { return this._Zy; }
			set { this._Zy = value; }
		}
	}
}
