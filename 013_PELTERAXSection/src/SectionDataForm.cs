using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    public partial class SectionDataForm : Form
    {
        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        public List<MR_Section_Wood> M_Sections_Wood_Result { get; set; }

        private bool IsValidDatas { get; set; }

        public SectionDataForm()
        {
            InitializeComponent();
            IsValidDatas = true;
        }

        public void SetFile(DatFile datFile, MR_inputFile mr_inputFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            M_Sections_Wood_Result = mr_inputFile.MR_Sections_Wood;
        }

        /// <summary>
        /// MR-SECTIONのチェック 本数=0 : NG
        /// </summary>
        public static void CheckSection_MR_Section_Steel(DatFile datFile, List<StanModel_M_Section> mr_sections, StringBuilder sb)
        {
            checkSectionIDs(datFile, mr_sections.Select(x => x.断面ID).ToList(), "MR-SECTION", sb);
        }

        /// <summary>
        /// MR-SECTION-WOODのチェック 本数=0 : NG
        /// </summary>
        public static void CheckSection_MR_Section_Wood(DatFile datFile, List<MR_Section_Wood> mr_sections_wood, StringBuilder sb)
        {
            checkSectionIDs(datFile, mr_sections_wood.Select(x => x.断面記号).ToList(), "MR-SECTION-WOOD", sb);
        }

        private static void checkSectionIDs(DatFile datFile, List<string> ids, string command, StringBuilder sb)
        {
            if (ids.Count == 0)
            {
                sb.AppendFormat("{0} 断面算定する断面が設定されていません。" + Common.NEW_LINE, command);
                return;
            }
            foreach (var id in ids.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key))
            {
                sb.AppendFormat("{0} 断面記号が重複しています。: {1}" + Common.NEW_LINE, command, id);
            }
            foreach (var id in ids.Distinct().Where(id => !datFile.Sections.Any(x => x.断面ID == id)))
            {
                sb.AppendFormat("{0} 断面記号 {1} は{2}の SECTION にありません。" + Common.NEW_LINE, command, id, Common.DAT_FILE_EXP);
            }
        }
    }
}
