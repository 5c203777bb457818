/*
 * Collects every result of one analysis in one object: member, wall and truss stresses, node
 * displacements, reactions, material and member-component tables, section properties, check
 * records for sections, walls, floors and joints, and a few joint-check settings. The lookup
 * methods scan the stress lists in order and match on member number and load case; the wall, truss
 * and axial member ones stop at the first match, while the shear and moment member ones collect
 * every match. Clone shares every list with the original except JointVerifications, which gets
 * fresh copies of its records.
 */
using System;
using System.Collections.Generic;
using PELTERA.Stan.Convert;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// NightReady値構造体クラス
    /// </summary>
    public class NrResult
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NrResult()
        {
            // Every collection starts empty, not null, so the lookup methods can iterate at once;
            // MemberNum and TrussNum are not set here and stay 0.
            this.MemberStresses                 = new List<NrMemberStress>();
            this.WallStresses                   = new List<NrWallStress>();
            this.NodeDisplacements              = new List<NrNodeDisplacement>();
            this.Reactions                      = new List<NrReaction>();
            this.MaterialDefineDictionary       = new Dictionary<int, string>();
            this.SectionPropertys               = new List<NrSectionProperty>();

            // BurnSectionProperties is a list of its own, separate from SectionPropertys, though
            // both hold NrSectionProperty records.
            this.BurnSectionProperties          = new List<NrSectionProperty>();

            this.SectionVerificationts          = new List<NrSectionVerification>();
            this.WallVerificationts             = new List<NrWallVerification>();
            this.FloorVerificationts            = new List<NrFloorVerification>();
            // FlgJointVerification starts at 0, HasJointAutoAllocation at true and
            // JointSaftyFactor at 1.0 rather than 0.
            this.FlgJointVerification           = 0;
            this.HasJointAutoAllocation         = true;
            this.JointSaftyFactor               = 1.0;
            this.hasNValue                      = false;
            this.JointVerifications             = new List<NrJointVerification>();

            this.TrussStresses                  = new List<NrTrussStress>();
            this.MemberComponents               = new Dictionary<int, List<string>>();
            
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the clone and this object share every other
        /// list and dictionary; adding to or removing from MemberStresses on one shows on the
        /// other. Only JointVerifications is rebuilt, so its records can be changed on the clone
        /// without touching this object.
        /// </summary>
        public NrResult Clone()
        {
             NrResult _prop = (NrResult)this.MemberwiseClone();

            //深いコピー
            var _clone = new List<NrJointVerification>();
            // A null JointVerifications becomes an empty list on the clone rather than null.
            if (this.JointVerifications != null)
            {
                // NrJointVerification.Clone copies each record, and since those hold no mutable
                // reference fields, the copies are fully separate.
                this.JointVerifications.ForEach(x => { _clone.Add(x.Clone()); });
            }

            _prop.JointVerifications = _clone;  

            return _prop;
        }



        /// <summary>
        /// 部材応力情報
        /// </summary>
        private List<NrMemberStress> /*部材応力情報*/_MemberStresses;
        /// <summary>
        /// The setters on this and the other lists accept null; the lookup methods below would then
        /// throw on their foreach.
        /// </summary>
        public List<NrMemberStress> MemberStresses
        {
            get { return /*部材応力情報*/this._MemberStresses; }
            set { /*部材応力情報*/this._MemberStresses = value; }
        }

        /// <summary>
        /// 壁応力情報
        /// </summary>
        private List<NrWallStress> /*壁応力情報*/_WallStresses;
        /// <summary>
        /// WallStresses feeds GetAxisForceWall, GetShearForceWall and GetBendingMomentWall, while
        /// TrussStresses feeds only GetAxisForceTruss.
        /// </summary>
        public List<NrWallStress> WallStresses
        {
            get { return /*壁応力情報*/this._WallStresses; }
            set { /*壁応力情報*/this._WallStresses = value; }
        }

        /// <summary>
        /// 節点の変位
        /// </summary>
        private List<NrNodeDisplacement> /*節点の変位*/_NodeDisplacements;
        /// <summary>
        /// NodeDisplacements and Reactions are only stored; no method here searches them.
        /// </summary>
        public List<NrNodeDisplacement> NodeDisplacements
        {
            get { return /*節点の変位*/this._NodeDisplacements; }
            set { /*節点の変位*/this._NodeDisplacements = value; }
        }

        /// <summary>
        /// 支点反力
        /// </summary>
        private List<NrReaction> /*支点反力*/_Reactions;
        public List<NrReaction> Reactions
        {
            get { return /*支点反力*/this._Reactions; }
            set { /*支点反力*/this._Reactions = value; }
        }

        /// <summary>
        /// 材料定義の対応表
        /// </summary>
        private Dictionary<int, string> /*材料定義の対応表*/_MaterialDefineDictionary;
        /// <summary>
        /// Maps an int key to a string; as a Dictionary it holds at most one string per key.
        /// </summary>
        public Dictionary<int, string> MaterialDefineDictionary
        {
            get { return /*材料定義の対応表*/this._MaterialDefineDictionary; }
            set { /*材料定義の対応表*/this._MaterialDefineDictionary = value; }
        }

        /// <summary>
        /// 部材設定用断性能情報
        /// </summary>
        private List<NrSectionProperty> /*部材設定用断性能情報*/_SectionPropertys;
        public List<NrSectionProperty> SectionPropertys
        {
            get { return /*部材設定用断性能情報*/this._SectionPropertys; }
            set { /*部材設定用断性能情報*/this._SectionPropertys = value; }
        }

        /// <summary>
        /// 部材設定用断性能情報
        /// </summary>
        private List<NrSectionProperty> /*部材設定用断性能情報*/_BurnSectionProperties;
        public List<NrSectionProperty> BurnSectionProperties
        {
            get { return /*部材設定用断性能情報*/this._BurnSectionProperties; }
            set { /*部材設定用断性能情報*/this._BurnSectionProperties = value; }
        }

        /// <summary>
        /// 断面検定表示用情報
        /// </summary>
        private List<NrSectionVerification> /*断面検定表示用情報*/_SectionVerificationts;
        public List<NrSectionVerification> SectionVerificationts
        {
            get { return /*断面検定表示用情報*/this._SectionVerificationts; }
            set { /*断面検定表示用情報*/this._SectionVerificationts = value; }
        }

        /// <summary>
        /// 壁検定表示用情報
        /// </summary>
        private List<NrWallVerification> /*壁検定表示用情報*/_WallVerificationts;
        public List<NrWallVerification> WallVerificationts
        {
            get { return /*壁検定表示用情報*/this._WallVerificationts; }
            set { /*壁検定表示用情報*/this._WallVerificationts = value; }
        }

        /// <summary>
        /// 床面検定表示用情報
        /// </summary>
        private List<NrFloorVerification> /*床面検定表示用情報*/_FloorVerificationts;
        /// <summary>
        /// The section, wall and floor check lists are only stored here, and Clone shares them with
        /// the original.
        /// </summary>
        public List<NrFloorVerification> FloorVerificationts
        {
            get { return /*床面検定表示用情報*/this._FloorVerificationts; }
            set { /*床面検定表示用情報*/this._FloorVerificationts = value; }
        }

        /// <summary>
        /// ブレース部材応力情報
        /// </summary>
        private List<NrTrussStress> /*ブレース部材応力情報*/_TrussStresses;
        public List<NrTrussStress> TrussStresses
        {
            get { return /*ブレース部材応力情報*/this._TrussStresses; }
            set { /*ブレース部材応力情報*/this._TrussStresses = value; }
        }

        /// <summary>
        /// 接合部検定表示フラグ
        /// 0：検定しない
        /// 1：新金物で検定する
        /// 2：旧金物で検定する
        /// 3：両方で検定する
        /// </summary>
        int _FlgJointVerification;
        /// <summary>
        /// FlgJointVerification is a plain int, so values outside those listed above are not
        /// rejected.
        /// </summary>
        public int FlgJointVerification
        {
            get { return this._FlgJointVerification; }
            set { this._FlgJointVerification = value; }
        }

        /// <summary>
        /// 金物自動割り当て機能が効く地区です
        /// </summary>
        private bool /*金物自動割り当て機能が効く地区です*/_HasJointAutoAllocation;
        public bool HasJointAutoAllocation
        {
            get { return /*金物自動割り当て機能が効く地区です*/this._HasJointAutoAllocation; }
            set { /*金物自動割り当て機能が効く地区です*/this._HasJointAutoAllocation = value; }
        }

        /// <summary>
        /// 接合部の検定において適用された割増値
        /// </summary>
        private double /*接合部の検定において適用された割増値*/_JointSaftyFactor;
        public double JointSaftyFactor
        {
            get { return /*接合部の検定において適用された割増値*/this._JointSaftyFactor; }
            set { /*接合部の検定において適用された割増値*/this._JointSaftyFactor = value; }
        }

        /// <summary>
        /// hasNValue has no summary; it starts false and nothing in this class reads it.
        /// </summary>
        bool _hasNValue;
        public bool hasNValue
        {
            get { return this._hasNValue; }
            set { this._hasNValue = value; }
        }

        /// <summary>
        /// 接合部検定表示用情報
        /// </summary>
        private List<NrJointVerification> /*接合部検定表示用情報*/_JointVerifications;
        /// <summary>
        /// This is the only collection that Clone copies record by record.
        /// </summary>
        public List<NrJointVerification> JointVerifications
        {
            get { return /*接合部検定表示用情報*/this._JointVerifications; }
            set { /*接合部検定表示用情報*/this._JointVerifications = value; }
        }

        /// <summary>
        /// 柱、梁 部材数
        /// </summary>
        private int /*部材数*/_MemberNum;
        /// <summary>
        /// MemberNum is a stored count, not derived from MemberStresses, so it can differ from that
        /// list's length unless the code that fills them keeps them equal.
        /// </summary>
        public int MemberNum
        {
            get { return /*部材数*/this._MemberNum; }
            set { /*部材数*/this._MemberNum = value; }
        }

        /// <summary>
        /// ブレース部材番号
        /// </summary>
        private int /*ブレース部材番号*/_TrussNum;
        /// <summary>
        /// TrussNum is likewise stored on its own and starts at 0.
        /// </summary>
        public int TrussNum
        {
            get { return /*ブレース部材番号*/this._TrussNum; }
            set { /*ブレース部材番号*/this._TrussNum = value; }
        }

        /// <summary>
        /// 部材構成の対応表
        /// </summary>
        private Dictionary<int, List<string>> /*部材構成の対応表*/_MemberComponents;
        /// <summary>
        /// Each key maps to its own list of strings; Clone shares the dictionary and these lists
        /// with the original.
        /// </summary>
        public Dictionary<int, List<string>> MemberComponents
        {
            get { return /*部材構成の対応表*/this._MemberComponents; }
            set { /*部材構成の対応表*/this._MemberComponents = value; }
        }


        /// <summary>
        /// 柱、梁の軸方向の力
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double>  GetAxisForceMember(int No, eLoadCase loadCase)
        {
            // Returns the i-end and j-end axial forces of the first record matching both member
            // number and load case, so the list holds two values or none. For member 12 under Long
            // with i -3.5 and j -3.2 the result is [-3.5, -3.2]; a member with no record gives an
            // empty list, so callers must check Count before indexing.
            List<double> _Val = new List<double>();
            foreach (var _stress in this.MemberStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.i_AxialForce);
                    _Val.Add(_stress.j_AxialForce);
                    break;
                }
            }
            return _Val;
        }

        /// <summary>
         /// 壁の軸方向の力
         /// </summary>
         /// <param name="No"></param>
         /// <param name="loadCase"></param>
         /// <returns></returns>
        public double GetAxisForceWall(int No, eLoadCase loadCase)
        {
            // Returns the wall's AxialForce from the first match, or 0 when no record matches, so
            // a missing wall reads the same as a zero force.
            double _Val = 0;

            foreach (var _stress in this.WallStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val = _stress.AxialForce;
                    break;
                }
            }
            return _Val;

        }

        /// <summary>
        /// ブレースの軸方向の力
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public double GetAxisForceTruss(int No, eLoadCase loadCase)
        {
            // Same search as the wall version, over TrussStresses, again returning 0 when nothing
            // matches.
            double _Val = 0;

            foreach (var _stress in this.TrussStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val = _stress.AxialForce;
                    break;
                }
            }
            return _Val;
        }

        /// <summary>
        /// 柱、梁のせん断力(y方向)
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double> GetShearForce_yMember(int No, eLoadCase loadCase)
        {
            // This loop has no break: every record matching both keys appends an i/j pair, so two
            // matching records give four values in record order, and none gives an empty list.
            List<double> _Val = new List<double>();

            foreach (var _stress in this.MemberStresses)
            {
                // Here the load case is part of the match, so only the requested load case of the
                // member adds an i/j pair.
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.i_Shear_y);
                    _Val.Add(_stress.j_Shear_y);
                }
            }
            return _Val;
        }
        /// <summary>
        /// 柱、梁のせん断力(z方向)
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double> GetShearForce_zMember(int No, eLoadCase loadCase)
        {
            // No break here either; each match appends i_Shear_z then j_Shear_z, so the length is
            // twice the number of matches.
            List<double> _Val = new List<double>();

            foreach (var _stress in this.MemberStresses)
            {
                // As with the y direction, only the requested load case adds an i/j pair.
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.i_Shear_z);
                    _Val.Add(_stress.j_Shear_z);
                }
            }
            return _Val;
        }
        /// <summary>
        /// 壁のせん断力
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public double GetShearForceWall(int No, eLoadCase loadCase)
        {
            // Takes Shear_y from the first matching wall record only, or 0 when none matches.
            double _Val = 0;

            foreach (var _stress in this.WallStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val = _stress.Shear_y;
                    break;
                }
            }
            return _Val;
        }

        /// <summary>
        /// 柱、梁の曲げモーメント(y面内)
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double> GetBendingMoment_yMember(int No, eLoadCase loadCase)
        {
            // Without a break, two matching records give six values: i, centre and j of the first,
            // then of the second.
            List<double> _Val = new List<double>();

            foreach (var _stress in this.MemberStresses)
            {
                // Each matching record adds three values in i, centre, j order, for the requested
                // load case only.
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.i_Moment_y);
                    _Val.Add(_stress.c_Moment_y);
                    _Val.Add(_stress.j_Moment_y);
                }
            }
            return _Val;
        }
        /// <summary>
        /// 柱、梁の曲げモーメント(z面内)
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double> GetBendingMoment_zMember(int No, eLoadCase loadCase)
        {
            // Same shape as the y version: three values per match in i, centre, j order, with no
            // early exit.
            List<double> _Val = new List<double>();

            foreach (var _stress in this.MemberStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.i_Moment_z);
                    _Val.Add(_stress.c_Moment_z);
                    _Val.Add(_stress.j_Moment_z);
                }
            }
            return _Val;
        }

        /// <summary>
        /// 壁の曲げモーメント
        /// </summary>
        /// <param name="No"></param>
        /// <param name="loadCase"></param>
        /// <returns></returns>
        public List<double> GetBendingMomentWall(int No, eLoadCase loadCase)
        {
            // l_Moment_z comes first and u_Moment_z second, taken from the first match only, so
            // the list holds two values or none.
            List<double> _Val = new List<double>();

            foreach (var _stress in this.WallStresses)
            {
                if (No == _stress.MemberNum && loadCase == _stress.LoadCase)
                {
                    _Val.Add(_stress.l_Moment_z);
                    _Val.Add(_stress.u_Moment_z);
                    break;
                }
            }
            return _Val;
        }

    }
}
