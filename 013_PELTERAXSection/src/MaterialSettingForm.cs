using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    public partial class MaterialSettingForm : Form
    {
        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        public List<MR_Material_Wood> MR_Material_Wood_Result { get; set; }

        private bool IsValidDatas { get; set; }

        public MaterialSettingForm()
        {
            InitializeComponent();
            IsValidDatas = true;
        }

        public void SetFile(MR_inputFile mr_inputFile, DatFile datFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            MR_Material_Wood_Result = mr_inputFile.MR_Material_Wood;
        }

        /// <summary>
        /// MR-MATERIALの鋼材種別のチェック(共通・未設定は強度表にない)
        /// </summary>
        public static void CheckMR_Material(StanModel_M_Material mr_material, StringBuilder sb)
        {
            checkSteelType(mr_material.梁フランジ鋼材種別, "梁フランジ鋼材種別", sb);
            checkSteelType(mr_material.梁ウェブ鋼材種別, "梁ウェブ鋼材種別", sb);
            checkSteelType(mr_material.柱フランジ鋼材種別, "柱フランジ鋼材種別", sb);
            checkSteelType(mr_material.柱ウェブ鋼材種別, "柱ウェブ鋼材種別", sb);
        }

        private static void checkSteelType(SteelType steelType, string header, StringBuilder sb)
        {
            if (steelType == SteelType.Noset || steelType == SteelType.共通)
            {
                sb.AppendFormat("MR-MATERIAL {0}が設定されていません。" + Common.NEW_LINE, header);
            }
        }
    }
}
