/*
 * Reads per-record M and Q values from a PLM file into NrPost.MValues and NrPost.QValues, each
 * keyed by element type, then load-case integer, then the record's No. SetMValues and SetQValues
 * walk plmFile.Datas in the same way, switching element type once result.MemberNum records have
 * passed, and pick every value through getPlmDataValueByLoadCase. Excec fills M first then Q; a
 * failure in either stops the run and is reported with a fixed message rather than the exception
 * text.
 */
using PELTERA.Post;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.Stan.Convert
{
    public class SetNrPostFromPlmFile
    {
        private PLMFile plmFile;
        /// <summary>
        /// Public field, false unless set before Excec; while false only load cases with integer
        /// value below 5 are read, otherwise the B_ cases are read as well.
        /// </summary>
        public bool burnPlmExist;
        private NrResult result;
        
        /// <summary>
        /// Stores the file and result references; burnPlmExist is not set here.
        /// </summary>
        public SetNrPostFromPlmFile(PLMFile _plmFile,NrResult _result,bool _isKenteizu = false)
        {
            plmFile = _plmFile;
            result = _result;
        }
       

        /// <summary>
        /// Returns 0 on success or 1 on any exception, appending a fixed message to errorMessage;
        /// post must be non-null.
        /// </summary>
        public int Excec(ref string errorMessage, ref PELTERA.Post.NrPost post)
        {
            int iResult = 0;

            try
            {
                SetMValues(ref post);
                SetQValues(ref post);
            }
            catch
            {
                iResult = 1;
                errorMessage += "PLMファイルの読み込みに失敗しました。";
            }

            return iResult;
        }
        #region 値の格納
        private void SetMValues(ref PELTERA.Post.NrPost post)
        {
            // An empty inner dictionary is made for every eElementType value first, so lookup by
            // element type never misses, even for types the file does not fill.
            post.MValues = new Dictionary<eElementType, Dictionary<int, Dictionary<int, double>>>();
            foreach (eElementType etype in Enum.GetValues(typeof(eElementType)))
            {
                post.MValues.Add(etype, new Dictionary<int, Dictionary<int, double>>());
            }

           eElementType elementType = eElementType.Member;
            int memberNum = 1;
            #region 梁部材
            // The file is read as one flat sequence, members then trusses as XSection writes it:
            // the first result.MemberNum records are members and the rest are trusses. For
            // example, with MemberNum 3, records 1 to 3 are members and 4 onward are trusses.
            foreach (PLMData dat in plmFile.Datas)
            {
                if (dat != null)
                {
                    // Enum.GetValues lists values in ascending order, so the break at 5 drops
                    // every later case at once.
                    foreach (eLoadCaseKenteizu lCase in Enum.GetValues(typeof(eLoadCaseKenteizu)))
                    {
                        if ((!burnPlmExist) && ((int)lCase >= 5))
                        {
                            break;
                        }
                 
                        Dictionary<int, double> MemberM = new Dictionary<int, double>();
                        int iLCaseNum = (int)lCase;
                        if (!post.MValues[elementType].ContainsKey(iLCaseNum)) post.MValues[elementType].Add(iLCaseNum, new Dictionary<int, double>());
                        // A repeated dat.No within the same element type and case throws
                        // ArgumentException, which Excec turns into result 1.
                        post.MValues[elementType][iLCaseNum].Add(dat.No, getPlmDataValueByLoadCase(lCase, dat, false));
                    }
                }
                // The counter also advances for null records, so they still count toward the
                // member and truss split.
                memberNum++;
                switch (elementType)
                {
                    case eElementType.Member:
                        // Once past result.MemberNum, every remaining record is stored under
                        // Truss; the switch has no Truss case, so the type stays Truss to the end.
                        if (memberNum > result.MemberNum)
                        {
                            memberNum = 1;
                            elementType = eElementType.Truss;
                        }
                        break;
                    case eElementType.Wall:
                        if (memberNum > result.TrussNum)
                        {
                            memberNum = 1;
                            elementType = eElementType.Truss;
                        }
                        break;
                }
            }
       
            #endregion
        }
        /// <summary>
        /// Mirrors SetMValues but asks for Q values; both must walk the records identically so a
        /// record's M and Q land under the same type and case.
        /// </summary>
        private void SetQValues(ref PELTERA.Post.NrPost post)
        {
            post.QValues = new Dictionary<eElementType, Dictionary<int, Dictionary<int, double>>>();
            foreach (eElementType etype in Enum.GetValues(typeof(eElementType)))
            {
                post.QValues.Add(etype, new Dictionary<int, Dictionary<int, double>>());
            }

            eElementType elementType = eElementType.Member;
            int memberNum = 1;
            #region 梁部材
            foreach (PLMData dat in plmFile.Datas)
            {
                if (dat != null)
                {
                    foreach (eLoadCaseKenteizu lCase in Enum.GetValues(typeof(eLoadCaseKenteizu)))
                    {
                        if ((!burnPlmExist) && ((int)lCase >= 5))
                        {
                            break;
                        }

                        int iLCaseNum = (int)lCase;
                        if (!post.QValues[elementType].ContainsKey(iLCaseNum)) post.QValues[elementType].Add(iLCaseNum, new Dictionary<int, double>());
                        post.QValues[elementType][iLCaseNum].Add(dat.No, getPlmDataValueByLoadCase(lCase, dat,true));
                    }
                }
                memberNum++;
                switch (elementType)
                {
                    case eElementType.Member:
                        if (memberNum > result.MemberNum)
                        {
                            memberNum = 1;
                            elementType = eElementType.Truss;
                        }
                        break;
                    case eElementType.Wall:
                        if (memberNum > result.TrussNum)
                        {
                            memberNum = 1;
                            elementType = eElementType.Truss;
                        }
                        break;
                }
            }
            #endregion
        }
        /// <summary>
        /// S is the larger of the X and Y values and LS the largest of X, Y and long-term; the B_
        /// cases do the same with the _B fields. With ShortX_M 12, ShortY_M 15, LongM 9, S and LS
        /// are both 15. Math.Max compares signed values, so -20 and 5 give 5. A case not listed
        /// yields -1.0.
        /// </summary>
        private double getPlmDataValueByLoadCase(eLoadCaseKenteizu loadCase, PLMData node,bool isQValue)
        {
            if (loadCase == eLoadCaseKenteizu.L)
            {
                if (isQValue) return node.LongQ;
                else return node.LongM;
            }
            else if (loadCase == eLoadCaseKenteizu.SX)//X方向
            {
                if (isQValue) return node.ShortX_Q;
                else return node.ShortX_M;
            }
            else if (loadCase == eLoadCaseKenteizu.SY)//Y方向
            {
                if (isQValue) return node.ShortY_Q;
                else return node.ShortY_M;
            }
            else if (loadCase == eLoadCaseKenteizu.S)//ｘｙ方向選択
            {
                if (isQValue) return Math.Max(node.ShortX_Q, node.ShortY_Q);
                else return Math.Max(node.ShortX_M, node.ShortY_M);
            }
            else if(loadCase == eLoadCaseKenteizu.LS)//長期短期
            {
                if (isQValue) return Math.Max(Math.Max(node.ShortX_Q, node.ShortY_Q), node.LongQ);
                else return Math.Max(Math.Max(node.ShortX_M, node.ShortY_M), node.LongM);
            }
            else if (loadCase == eLoadCaseKenteizu.B_L)
            {
                if (isQValue) return node.LongQ_B;
                else return node.LongM_B;
            }
            else if (loadCase == eLoadCaseKenteizu.B_SX)//X方向
            {
                if (isQValue) return node.ShortX_Q_B;
                else return node.ShortX_M_B;
            }
            else if (loadCase == eLoadCaseKenteizu.B_SY)//Y方向
            {
                if (isQValue) return node.ShortY_Q_B;
                else return node.ShortY_M_B;
            }
            else if (loadCase == eLoadCaseKenteizu.B_S)//ｘｙ方向選択
            {
                if (isQValue) return Math.Max(node.ShortX_Q_B, node.ShortY_Q_B);
                else return Math.Max(node.ShortX_M_B, node.ShortY_M_B);
            }
            else if (loadCase == eLoadCaseKenteizu.B_LS)//長期短期
            {
                if (isQValue) return Math.Max(Math.Max(node.ShortX_Q_B, node.ShortY_Q_B), node.LongQ_B);
                else return Math.Max(Math.Max(node.ShortX_M_B, node.ShortY_M_B), node.LongM_B);
            }
            else return -1.0;
        }
        #endregion
    }
}
