/*
 * Pairs a load case with one stress value; the floor and wall check records keep lists of these.
 */
using System;

namespace PELTERA.Stan.Convert
{
	public class NrStress
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrStress()
		{
			this.LoadCase = eLoadCase.Long;
			this.Stress = 0;
		}

		/// <summary>
		/// 荷重ケース名称
		/// </summary>
		public eLoadCase LoadCase { get; set; }

		double _Stress;
		public double Stress
		{
			get { return this._Stress; }
			set { this._Stress = value; }
		}
	}
}
