using System.Collections.Generic;

namespace PELTERA.XSection
{
    public class MR_SingleElementStress
    {
        private DatFile m_datFile;
        private List<int> m_memberIdList;

        /// <summary>
        /// Only the first constructor sets this; the second leaves it at 0.
        /// </summary>
        public int ReferenceSettingNumber { get; private set; }
        /// <summary>
        /// Each dictionary maps a member number to one force component; the i-end maps are read
        /// only through Head and the j-end maps only through Tail.
        /// </summary>
        private Dictionary<int, double> m_dicIQy = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicIQz = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicIMy = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicIMz = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicJQy = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicJQz = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicJMy = new Dictionary<int, double>();
        private Dictionary<int, double> m_dicJMz = new Dictionary<int, double>();

        public MR_SingleElementStress(
            List<int?> orgMemberIdList,
            int? referenceSettingNumber,
            DatFile datFile,
            Dictionary<int, List<List<double>>> frames,
            int calculationCaseNo)
        {
            m_datFile = datFile;

            // 一体断面の部材番号リストを取得（nullは除去する）
            m_memberIdList = orgMemberIdList
                .FindAll(x => x != null)
                .ConvertAll(x => x.Value);

            // Precondition: calculationCaseNo must be a key of frames, and each member needs a row
            // whose index 0 equals its number. A repeated member number rewrites its entries with
            // the same values.
            foreach (int no in m_memberIdList)
            {
                // 要素番号に対応する応力データを探索する
                List<double>框 = frames[calculationCaseNo].Find(x => x[0] == no);

                m_dicIQy[no] = 框[PltFileManager.INDX_I_QY];
                m_dicIQz[no] = 框[PltFileManager.INDX_I_QZ];
                m_dicIMy[no] = 框[PltFileManager.INDX_I_MY];
                m_dicIMz[no] = 框[PltFileManager.INDX_I_MZ];
                m_dicJQy[no] = 框[PltFileManager.INDX_J_QY];
                m_dicJQz[no] = 框[PltFileManager.INDX_J_QZ];
                m_dicJMy[no] = 框[PltFileManager.INDX_J_MY];
                m_dicJMz[no] = 框[PltFileManager.INDX_J_MZ];                

            }
            // For a list [null, 12, 15] and a null reference number this falls back to 12, so the
            // list must hold at least one non-null number.
            this.ReferenceSettingNumber = referenceSettingNumber ?? m_memberIdList[0];
        }

        /// <summary>
        /// This constructor fills no force dictionaries, so only Head, Tail and Length can be read;
        /// the force properties would find no key.
        /// </summary>
        public MR_SingleElementStress(
            List<int?> orgMemberIdList,
            DatFile datFile)
        {
            m_datFile = datFile;

            // 一体断面の部材番号リストを取得（nullは除去する）
            m_memberIdList = orgMemberIdList
                .FindAll(x => x != null)
                .ConvertAll(x => x.Value);
        }

        /// <summary>
        /// List order matters: Head is the first non-null member and Tail is the last, and with a
        /// single member they are the same.
        /// </summary>
        public int Head { get { return m_memberIdList[0]; } }

        public int Tail { get { return m_memberIdList[m_memberIdList.Count - 1]; } }

        public double IQy { get { return m_dicIQy[Head]; } }

        public double IQz { get { return m_dicIQz[Head]; } }

        public double IMy { get { return m_dicIMy[Head]; } }

        public double IMz { get { return m_dicIMz[Head]; } }

        public double JQy { get { return m_dicJQy[Tail]; } }

        public double JQz { get { return m_dicJQz[Tail]; } }

        public double JMy { get { return m_dicJMy[Tail]; } }

        public double JMz { get { return m_dicJMz[Tail]; } }

        public double Length
        {
            get
            { 
                StanModel_Member head = m_datFile.Members.Find(x => x.部材番号 == Head);
                StanModel_Member tail = m_datFile.Members.Find(x => x.部材番号 == Tail);
                NodeSet nodeSet = MR_LSTFileManager.GetNodeSet(head.NodeNoI, tail.NodeNoJ, m_datFile);

                UnitUtil.UnitCombination unitCombination;
                UnitUtil.UnitCombination mrUnit;
                {
                    // Length is not cached, so the unit combination is rebuilt from the dat file's
                    // Control on every read.
                    UnitUtil.UnitCombination.BuildUnitCombination(
                        m_datFile.Control,
                        out unitCombination,
                        out mrUnit);
                }
                double dTomF_Force, dTomF_Length, dTomF_Stress;
                // Only the length factor is used; the force and stress factors are discarded.
                UnitUtil.UnitCombination.FactorToMR(
                    unitCombination,
                    out dTomF_Force,
                    out dTomF_Length,
                    out dTomF_Stress);

                // This scales by the length factor computed above.
                return nodeSet.Length * dTomF_Length;
            }
        }
    }
}
