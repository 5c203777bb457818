/*
 * Holds a wall load: a list of wall node lists, a load name, the int list flgOuterWallList, a
 * direction, the hasFloor1 flag, and four lists of wind zones for span and ridge in each sign.
 * Nothing here keeps these lists the same length or in step with WallList.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
	public class NrWallLoad
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrWallLoad()
		{
			// WallList holds one inner list of node numbers per wall, and the outer list starts
			// empty.
			this.WallList = new List<List<int>>();
			this.LoadName = string.Empty;
			// flgOuterWallList uses int values rather than bool, so any int can be stored.
			this.flgOuterWallList = new List<int>() ;
			this.Direction = eDirection.X;
			this.hasFloor1 = false;
			this.SpanPlusList = new List<eWindZone>();
			this.SpanMinusList = new List<eWindZone>();
			this.RidgePlusList = new List<eWindZone>();
			this.RidgeMinusList = new List<eWindZone>();
		}

		/// <summary>
		/// 壁節点リスト
		/// </summary>
		List<List<int>> _WallList;
		public List<List<int>> WallList
		{
			get { return this._WallList; }
			set { this._WallList = value; }
		}
		string _LoadName;
		public string LoadName
		{
			get { return this._LoadName; }
			set { this._LoadName = value; }
		}
		List<int> _flgOuterWallList;
		public List<int> flgOuterWallList
		{
			get { return this._flgOuterWallList; }
			set { this._flgOuterWallList = value; }
		}
		eDirection _Direction;
		public eDirection Direction
		{
			get { return this._Direction; }
			set { this._Direction = value; }
		}
		bool _hasFloor1;
		public bool hasFloor1
		{
			get { return this._hasFloor1; }
			set { this._hasFloor1 = value; }
		}

		/// <summary>
		/// Each wind-zone list starts empty, unlike NrFloorLoad, which holds one zone per field
		/// with a WindwardRoofFace default.
		/// </summary>
		List<eWindZone> _SpanPlusList;
		public List<eWindZone> SpanPlusList
		{
			get { return this._SpanPlusList; }
			set { this._SpanPlusList = value; }
		}
		List<eWindZone> _SpanMinusList;
		public List<eWindZone> SpanMinusList
		{
			get { return this._SpanMinusList; }
			set { this._SpanMinusList = value; }
		}
		List<eWindZone> _RidgePlusList;
		public List<eWindZone> RidgePlusList
		{
			get { return this._RidgePlusList; }
			set { this._RidgePlusList = value; }
		}
		List<eWindZone> _RidgeMinusList;
		public List<eWindZone> RidgeMinusList
		{
			get { return this._RidgeMinusList; }
			set { this._RidgeMinusList = value; }
		}

	}
}
