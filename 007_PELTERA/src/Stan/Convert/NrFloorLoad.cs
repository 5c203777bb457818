/*
 * Holds one floor load: the node numbers it covers, a load name, the hasRoof and isXDir flags, and
 * wind zones for span and ridge in each sign. It only stores values; nothing in it computes or
 * checks them.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
	public class NrFloorLoad
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrFloorLoad()
		{
			// NodeList starts as an empty list rather than null, and all four wind zones start at
			// WindwardRoofFace, so an unset zone cannot be told apart from one set to that value.
			this.NodeList = new List<int>();
			this.LoadName = string.Empty;
			this.hasRoof = false;
			this.isXDir = false;
			this.SpanPlus = eWindZone.WindwardRoofFace;
			this.SpanMinus = eWindZone.WindwardRoofFace;
			this.RidgePlus = eWindZone.WindwardRoofFace;
			this.RidgeMinus = eWindZone.WindwardRoofFace;
		}

		List<int> _NodeList;
		public List<int> NodeList
		{
			get { return this._NodeList; }
			set { this._NodeList = value; }
		}
		string _LoadName;
		public string LoadName
		{
			get { return this._LoadName; }
			set { this._LoadName = value; }
		}

		bool _hasRoof;
		public bool hasRoof
		{
			get { return this._hasRoof; }
			set { this._hasRoof = value; }
		}

		bool _isXDir;
		public bool isXDir
		{
			get { return _isXDir; }
			set { _isXDir = value; }
		}

		eWindZone _SpanPlus;
		public eWindZone SpanPlus
		{
			get { return this._SpanPlus; }
			set { this._SpanPlus = value; }
		}
		eWindZone _SpanMinus;
		public eWindZone SpanMinus
		{
			get { return this._SpanMinus; }
			set { this._SpanMinus = value; }
		}
		eWindZone _RidgePlus;
		public eWindZone RidgePlus
		{
			get { return this._RidgePlus; }
			set { this._RidgePlus = value; }
		}
		eWindZone _RidgeMinus;
		public eWindZone RidgeMinus
		{
			get { return this._RidgeMinus; }
			set { this._RidgeMinus = value; }
		}
	}
}
