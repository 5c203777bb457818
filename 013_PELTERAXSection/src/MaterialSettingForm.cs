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

        public MaterialSettingForm()
        {
            InitializeComponent();
        }

        public void SetFile(MR_inputFile mr_inputFile, DatFile datFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            MR_Material_Wood_Result = mr_inputFile.MR_Material_Wood;
        }

        private void MaterialSettingForm_Load(object sender, EventArgs e)
        {
            setDataGridView_Wood();
            UIUtil.SetReadonlyColumn(dataGridView_Wood.Columns[0], true);
        }

        /// <summary>
        /// .datの材料ごとに1行。木質の設定が無い材料は空欄
        /// </summary>
        private void setDataGridView_Wood()
        {
            dataGridView_Wood.Rows.Clear();

            foreach (var stan_material in DatFile.Materials)
            {
                var mr_material = MR_Material_Wood_Result.Find(x => x.材料番号 == stan_material.No);
                if (mr_material == null)
                {
                    dataGridView_Wood.Rows.Add(stan_material.No);
                }
                else
                {
                    dataGridView_Wood.Rows.Add(stan_material.No, mr_material.Fc, mr_material.Ft, mr_material.Fb, mr_material.Fs, mr_material.Eyy);
                }
            }
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            string message;
            var tmpMR_Material_Wood = new List<MR_Material_Wood>();
            if (!checkValidData(tmpMR_Material_Wood, out message))
            {
                UIUtil.ShowMessageBox(message);
            }
            else
            {
                MR_Material_Wood_Result = tmpMR_Material_Wood;
                // OKボタンにDialogResultは持たせず、正しい場合だけ閉じる
                DialogResult = DialogResult.OK;
            }
        }

        private bool checkValidData(List<MR_Material_Wood> tmpMR_Material_Wood, out string message)
        {
            var strBld = new StringBuilder();
            for (int didx = 0; didx < dataGridView_Wood.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView_Wood.Rows[didx];

                // 値が全て空欄の材料は木質の材料としない
                if (row.Cells.Cast<DataGridViewCell>().Skip(1).All(x => x.Value.IsNullOrEmptyStr()))
                {
                    continue;
                }

                int columnNo = 0;
                try
                {
                    var mr_material = new MR_Material_Wood();
                    mr_material.材料番号 = int.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    mr_material.Fc = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_material.Ft = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_material.Fb = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_material.Fs = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_material.Eyy = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());

                    //0＜入力OK
                    if (!UIUtil.CheckPlusDoubleNotZero(mr_material.Fc, strBld, didx, "Fc")) continue;
                    if (!UIUtil.CheckPlusDoubleNotZero(mr_material.Ft, strBld, didx, "Ft")) continue;
                    if (!UIUtil.CheckPlusDoubleNotZero(mr_material.Fb, strBld, didx, "Fb")) continue;
                    if (!UIUtil.CheckPlusDoubleNotZero(mr_material.Fs, strBld, didx, "Fs")) continue;
                    //０以上＜入力OK (0は.datのヤング係数)
                    if (!UIUtil.CheckPlusDouble(mr_material.Eyy, strBld, didx, "E")) continue;

                    tmpMR_Material_Wood.Add(mr_material);
                }
                catch
                {
                    strBld.AppendFormat("データの入力に誤りがあります。 {0}行目, {1}: {2}" + Common.NEW_LINE, didx + 1, dataGridView_Wood.Columns[columnNo].HeaderText, row.Cells[columnNo].Value);
                }
            }

            message = strBld.ToString();
            return string.IsNullOrEmpty(message);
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
