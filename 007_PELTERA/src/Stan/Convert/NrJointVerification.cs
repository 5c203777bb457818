/*
 * Holds one joint-hardware check: member and hardware, direction, load case and end, the X and Y
 * grid line names, and for bending, shear and tension an _Fb, _Fs or _Ta value, the acting stress
 * and a ratio, plus several extra values used in the check. Clone gives a field-by-field copy, and
 * NrResult.Clone uses it to copy its joint list record by record.
 */
using PELTERA.Stan.Convert;


namespace PELTERA.Stan.Convert
{
    public class NrJointVerification
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrJointVerification()
		{
			// Every field is given a value here, so a new record starts with zeros, empty strings,
			// and Long, X, ColumnTopBot and Itan for its enums.
			this.MemberNum = 0;
			this.LoadCase = eLoadCase.Long;
			this.Dir = eDirection.X;
			this.No = 0;
			this.StreetNameX = "";
			this.StreetNameY = "";

            this.SectionSymbol = "";
            this.Metal = eMetal.ColumnTopBot;

			this.ijTan = eijTan.Itan;
			this.MetalName = "";

			// _Fb, _Fs and _Ta are public properties despite the leading underscore; their backing
			// fields carry two underscores.
			this._Fb = 0;
			this.MomentStress = 0;
			this.Ratio_B = 0;

			this._Fs = 0;
			this.ShearStress = 0;
			this.Ratio_S = 0;

			this._Ta = 0;
            this.TensionStress = 0;
			this.Ratio_T = 0;

            this.TensionStress_N = 0;

            // DeltaQa, Height, B_Ratio, Nw, SigmaQaHjBj and UpperMemberNum have no summaries here;
            // the constructor zeroes each of them.
            this.DeltaQa = 0;
			this.Height = 0;
            this.B_Ratio = 0;
            this.Nw = 0;
            this.SigmaQaHjBj = 0;
            this.UpperMemberNum = 0;
		}

        /// <summary>
        /// Every field is a value type, an enum or a string, so MemberwiseClone already yields a
        /// copy that shares nothing mutable with the original; a reference-type field added later
        /// would be shared between copies.
        /// </summary>
        public NrJointVerification Clone()
        {
            NrJointVerification _prop = (NrJointVerification)this.MemberwiseClone();
            return _prop;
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

		/// <summary>
		/// 金物方向 X方向/Y方向
		/// </summary>
		eDirection _Dir;
		public eDirection Dir
		{
			get { return this._Dir; }
			set { this._Dir = value; }
		}

		/// <summary>
		/// No is a separate int from MemberNum and also starts at 0.
		/// </summary>
		int _No;
		public int No
		{
			get { return this._No; }
			set { this._No = value; }
		}

		/// <summary>
		/// X方向の通り名
		/// </summary>
		string _StreetNameX;
		public string StreetNameX
		{
			get { return this._StreetNameX; }
			set { this._StreetNameX = value; }
		}

		/// <summary>
		/// Y方向の通り名
		/// </summary>
		string _StreetNameY;
		public string StreetNameY
		{
			get { return this._StreetNameY; }
			set { this._StreetNameY = value; }
		}


		/// <summary>
		/// Metal holds the hardware kind as an enum while MetalName holds its text separately;
		/// setting one does not update the other.
		/// </summary>
		eMetal _Metal;
		public eMetal Metal
		{
			get { return this._Metal; }
			set { this._Metal = value; }
		}

		eLoadCase _LoadCase;
		public eLoadCase LoadCase
		{
			get { return this._LoadCase; }
			set { this._LoadCase = value; }
		}

		eijTan _ijTan;
		public eijTan ijTan
		{
			get { return this._ijTan; }
			set { this._ijTan = value; }
		}

		string _MetalName;
		public string MetalName
		{
			get { return this._MetalName; }
			set { this._MetalName = value; }
		}

		double __Fb;
		public double _Fb
		{
			get { return this.__Fb; }
			set { this.__Fb = value; }
		}
		double _MomentStress;
		public double MomentStress
		{
			get { return this._MomentStress; }
			set { this._MomentStress = value; }
		}
		double _Ratio_B;
		public double Ratio_B
		{
			get { return this._Ratio_B; }
			set { this._Ratio_B = value; }
		}

		double __Fs;
		public double _Fs
		{
			get { return this.__Fs; }
			set { this.__Fs = value; }
		}
		double _ShearStress;
		public double ShearStress
		{
			get { return this._ShearStress; }
			set { this._ShearStress = value; }
		}
		double _Ratio_S;
		public double Ratio_S
		{
			get { return this._Ratio_S; }
			set { this._Ratio_S = value; }
		}

		double __Ta;
		public double _Ta
		{
			get { return this.__Ta; }
			set { this.__Ta = value; }
		}

		double _TensionStress;
		public double TensionStress
		{
			get { return this._TensionStress; }
			set { this._TensionStress = value; }
		}

		double _Ratio_T;
		public double Ratio_T
		{
			get { return this._Ratio_T; }
			set { this._Ratio_T = value; }
		}

		double _TensionStress_N;
		public double TensionStress_N
		{
			get { return this._TensionStress_N; }
			set { this._TensionStress_N = value; }
		}

		double _DeltaQa;
		public double DeltaQa
		{
			get { return this._DeltaQa; }
			set { this._DeltaQa = value; }
		}

		double _Height;
		public double Height
		{
			get { return this._Height; }
			set { this._Height = value; }
		}

		/// <summary>
		/// B_Ratio is a distinct field from Ratio_B, and the two names are easy to mix up.
		/// </summary>
		double _B_Ratio;
		public double B_Ratio
		{
			get { return this._B_Ratio; }
			set { this._B_Ratio = value; }
		}

        /// <summary>
        /// 高さ(b)補正後の値
        /// </summary>
        double _Nw;
        /// <summary>
        /// Nw reads and writes the field _Nw, which is the value after the height correction for b.
        /// </summary>
        public double Nw
        {
            get { return this._Nw; }
            set { this._Nw = value; }
        }

        double _SigmaQaHjBj;
        public double SigmaQaHjBj
        {
            get { return this._SigmaQaHjBj; }
            set { this._SigmaQaHjBj = value; }
        }

        int _UpperMemberNum;
        public int UpperMemberNum
        {
            get { return this._UpperMemberNum; }
            set { this._UpperMemberNum = value; }
        }
	}
}
