/*
 * Groups a girder's node numbers, its section name and the numbers of the members that make it up.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan.Convert
{
	public class NrGirder
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NrGirder()
		{
			// Both lists start empty and SectionName empty, so callers can add without a null
			// check.
			this.NodeList = new List<int>();
			this.SectionName = string.Empty;
			this.MemberNoList = new List<int>();
		}

		List<int> _NodeList;
		public List<int> NodeList
		{
			get { return this._NodeList; }
			set { this._NodeList = value; }
		}
		string _SectionName;
		public string SectionName
		{
			get { return this._SectionName; }
			set { this._SectionName = value; }
		}

		/// <summary>
		/// 部材番号
		/// </summary>
		List<int> _MemberNoList;
		public List<int> MemberNoList
		{
			get { return this._MemberNoList; }
			set { this._MemberNoList = value; }
		}
	}
}
