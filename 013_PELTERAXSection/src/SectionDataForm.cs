/*
 * Edits the wood section settings in a grid dialog. SetFile supplies the data, Load shows one row
 * per entry of M_Sections_Wood_Result, and typing a section ID found in DatFile.Sections fills the
 * rest of that row with defaults. When the dialog closes with OK, setResult runs checkValidData,
 * which rebuilds a new list row by row and collects error messages. Only an empty message replaces
 * M_Sections_Wood_Result; otherwise the messages are shown and IsValidDatas makes FormClosing
 * cancel the close. The static CheckSection_* methods check a list of IDs for emptiness,
 * duplicates and presence in DatFile.Sections, and append any problems to the caller's builder.
 */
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
        /// <summary>
        /// Starts as the input file's own MR_Sections_Wood list. Editing the grid never changes it,
        /// and only a fully valid OK replaces it with a new list, so cancelling leaves the loaded
        /// list as it was.
        /// </summary>
        public List<MR_Section_Wood> M_Sections_Wood_Result { get; set; }

        /// <summary>
        /// Set to false by setResult when validation fails. FormClosing reads it to keep the form
        /// open and then resets it to true.
        /// </summary>
        private bool IsValidDatas { get; set; }

        public SectionDataForm()
        {
            InitializeComponent();
            IsValidDatas = true;
        }

        /// <summary>
        /// Must be called before the form loads, because Load reads M_Sections_Wood_Result and both
        /// the cell handler and validation read DatFile and MR_inputFile.
        /// </summary>
        public void SetFile(DatFile datFile, MR_inputFile mr_inputFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            M_Sections_Wood_Result = mr_inputFile.MR_Sections_Wood;
        }

        private void SectionDataForm_Load(object sender, EventArgs e)
        {
            // The site column offers the display values of SITE_TYPE_DIC. getRowValues writes a
            // display value into it, and checkValidData turns the cell back into a site through
            // UIUtil.GetSiteType.
            UIUtil.SetDataGridViewComboboxColumn(dataGridView_Wood, Common.SITE_TYPE_DIC.Values.ToArray(), "Site", "用途", 60);
            setDataGridView_Wood();
            // 読み込んだ値を既定値で上書きしないよう、表示の後に登録する
            dataGridView_Wood.CellValueChanged += dataGridView_Wood_CellValueChanged;
        }

        private void setDataGridView_Wood()
        {
            dataGridView_Wood.Rows.Clear();

            foreach (var mr_section in M_Sections_Wood_Result)
            {
                dataGridView_Wood.Rows.Add(getRowValues(mr_section));
            }
        }

        /// <summary>
        /// The array order fixes the grid column indexes: 0 section ID, 1 member type as int, 2
        /// IsRewriteProportion as int, 3 B, 4 D, 5 to 7 the three factors, 8 to 10 reduce factors
        /// A/I/Z, 11 and 12 burn margins X/Y, 13 site text. The cell handler and checkValidData
        /// both depend on this order.
        /// </summary>
        private static object[] getRowValues(MR_Section_Wood mr_section)
        {
            return new object[]
            {
                mr_section.断面記号,
                (int)mr_section.部材種別,
                (int)mr_section.IsRewriteProportion,
                mr_section.B,
                mr_section.D,
                mr_section.ScaleEffectFactor,
                mr_section.SystemFactor,
                mr_section.MoistureContentEffectFactor,
                mr_section.ReduceFactor_A,
                mr_section.ReduceFactor_I,
                mr_section.ReduceFactor_Z,
                mr_section.BurnMargin_X,
                mr_section.BurnMargin_Y,
                Common.SITE_TYPE_DIC[mr_section.Site],
            };
        }

        /// <summary>
        /// 断面記号を入力した行に既定値(燃え代は木質の制御値)を入れる
        /// </summary>
        private void dataGridView_Wood_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to column 0 of a real row start the defaulting; a negative row index is
            // not a data row.
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
            {
                return;
            }

            var row = dataGridView_Wood.Rows[e.RowIndex];
            var sectionName = row.Cells[0].Value.ToStrOrEmpty();
            // Unknown IDs leave the row untouched; checkValidData reports them when OK is pressed.
            if (!DatFile.Sections.Any(x => x.断面ID == sectionName))
            {
                return;
            }

            // Defaults come from a fresh object built with the control's burn margins, so only the
            // burn margin columns take the control values and every other column takes the
            // constructor's defaults.
            var mr_section = new MR_Section_Wood(MR_inputFile.MR_Control_Wood.BurnMarginX, MR_inputFile.MR_Control_Wood.BurnMarginY);
            mr_section.断面記号 = sectionName;
            var values = getRowValues(mr_section);
            // 列1以降に書くので、この処理は再度呼ばれない
            for (int columnNo = 1; columnNo < values.Length; columnNo++)
            {
                // Any values the user already entered in columns 1 to 13 are overwritten each time
                // column 0 changes to a known ID.
                row.Cells[columnNo].Value = values[columnNo];
            }
        }

        private void SectionDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OKはここで検証する(Monoはボタンのクリック処理より先にDialogResultを設定して閉じる)
            // 検証に失敗した時だけ閉じない
            if (DialogResult == DialogResult.OK)
            {
                setResult();
            }
            if (IsValidDatas == false)
            {
                e.Cancel = true;
                // Resetting the flag means a stale failure cannot block a later close, such as
                // pressing Cancel after a failed OK.
                IsValidDatas = true;
            }
        }

        /// <summary>
        /// Validation fills a temporary list, so M_Sections_Wood_Result never holds a partly
        /// checked set of rows.
        /// </summary>
        private void setResult()
        {
            string message;
            var tmpMR_Sections_Wood = new List<MR_Section_Wood>();
            IsValidDatas = checkValidData(tmpMR_Sections_Wood, out message);
            if (!IsValidDatas)
            {
                UIUtil.ShowMessageBox(message);
            }
            else
            {
                M_Sections_Wood_Result = tmpMR_Sections_Wood;
            }
        }

        /// <summary>
        /// Each row goes through these stages in order: required fields, ID present in DatFile, ID
        /// not already accepted, member type W_Girder or W_Column, number parsing, and range
        /// checks. A failing stage appends its message and moves on to the next row, so a row is
        /// reported for its first failing stage only. Rows that pass every stage go into
        /// tmpMR_Sections_Wood, and the result is true only when no message was written at all.
        /// </summary>
        private bool checkValidData(List<MR_Section_Wood> tmpMR_Sections_Wood, out string message)
        {
            var strBld = new StringBuilder();
            for (int didx = 0; didx < dataGridView_Wood.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView_Wood.Rows[didx];
                if (row.IsNewRow == true)
                {
                    // The new-row placeholder is the last row, so stopping here skips only the
                    // empty input line.
                    break;
                }

                // 断面記号・部材種別・寸法の指定は *_UICheck がメッセージを積む
                int errorLength = strBld.Length;
                var mr_section = new MR_Section_Wood();
                mr_section.断面記号 = UIUtil.String_UICheck(row.Cells[0].Value, strBld, didx, dataGridView_Wood.Columns[0].HeaderText);
                mr_section.部材種別 = UIUtil.EnumParseFromIntStr_UICheck<CrossSectionElementType>(row.Cells[1].Value.ToStrOrEmpty(), strBld, didx, dataGridView_Wood.Columns[1].HeaderText);
                mr_section.IsRewriteProportion = UIUtil.EnumParseFromIntStr_UICheck<IsRewriteProportionType>(row.Cells[2].Value.ToStrOrEmpty(), strBld, didx, dataGridView_Wood.Columns[2].HeaderText);
                // The three _UICheck calls report by appending, so comparing the builder length
                // before and after shows whether any of them failed.
                if (strBld.Length != errorLength)
                {
                    continue;
                }
                if (!DatFile.Sections.Any(x => x.断面ID == mr_section.断面記号))
                {
                    strBld.AppendFormat("{0}の SECTION にない断面記号です。 {1}行目: {2}" + Common.NEW_LINE, Common.DAT_FILE_EXP, didx + 1, mr_section.断面記号);
                    continue;
                }
                // Only rows already accepted count here. If two rows share an ID, the second is
                // reported, but if the first was rejected at an earlier stage the second is
                // accepted.
                if (tmpMR_Sections_Wood.Any(x => x.断面記号 == mr_section.断面記号))
                {
                    strBld.AppendFormat("断面記号が重複しています。断面記号は重複しないように設定して下さい。 {0}行目" + Common.NEW_LINE, didx + 1);
                    continue;
                }
                if (mr_section.部材種別 != CrossSectionElementType.W_Girder && mr_section.部材種別 != CrossSectionElementType.W_Column)
                {
                    strBld.AppendFormat("範囲外の整数です。: {0} {1}行目 {2}" + Common.NEW_LINE, (int)mr_section.部材種別, didx + 1, dataGridView_Wood.Columns[1].HeaderText);
                    continue;
                }

                // columnNo starts at 2 and is pre-incremented, so the first Parse reads column 3
                // (B). When a Parse throws, columnNo still points at the failing cell; for
                // example, a bad D leaves it at 4, and the catch uses that index for the header
                // and value in the message.
                int columnNo = 2;
                try
                {
                    // An empty cell makes double.Parse throw, so a blank numeric field is reported
                    // by the catch below.
                    mr_section.B = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.D = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.ScaleEffectFactor = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.SystemFactor = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.MoistureContentEffectFactor = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.ReduceFactor_A = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.ReduceFactor_I = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.ReduceFactor_Z = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.BurnMargin_X = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.BurnMargin_Y = double.Parse(row.Cells[++columnNo].Value.ToStrOrEmpty());
                    mr_section.Site = UIUtil.GetSiteType(row.Cells[++columnNo]);
                }
                catch
                {
                    strBld.AppendFormat("データの入力に誤りがあります。 {0}行目, {1}: {2}" + Common.NEW_LINE, didx + 1, dataGridView_Wood.Columns[columnNo].HeaderText, row.Cells[columnNo].Value);
                    continue;
                }

                //０以上＜入力OK
                if (!UIUtil.CheckPlusDouble(mr_section.B, strBld, didx, "B(mm)")) continue;
                if (!UIUtil.CheckPlusDouble(mr_section.D, strBld, didx, "D(mm)")) continue;
                if (!UIUtil.CheckPlusDouble(mr_section.ScaleEffectFactor, strBld, didx, "寸法効果係数")) continue;
                //0＜入力OK
                if (!UIUtil.CheckPlusDoubleNotZero(mr_section.SystemFactor, strBld, didx, "システム係数")) continue;
                if (!UIUtil.CheckPlusDoubleNotZero(mr_section.MoistureContentEffectFactor, strBld, didx, "含水率影響係数")) continue;
                if (!UIUtil.CheckPlusDoubleNotZero(mr_section.ReduceFactor_A, strBld, didx, "低減係数(A)")) continue;
                if (!UIUtil.CheckPlusDoubleNotZero(mr_section.ReduceFactor_I, strBld, didx, "低減係数(I)")) continue;
                if (!UIUtil.CheckPlusDoubleNotZero(mr_section.ReduceFactor_Z, strBld, didx, "低減係数(Z)")) continue;
                //０以上＜入力OK
                if (!UIUtil.CheckPlusDouble(mr_section.BurnMargin_X, strBld, didx, "燃え代X(mm)")) continue;
                if (!UIUtil.CheckPlusDouble(mr_section.BurnMargin_Y, strBld, didx, "燃え代Y(mm)")) continue;

                // Only rows that passed every check above reach this point.
                tmpMR_Sections_Wood.Add(mr_section);
            }

            message = strBld.ToString();
            // An empty message means every row was valid.
            return string.IsNullOrEmpty(message);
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

        /// <summary>
        /// An empty list gets one message and returns before the other checks run. A duplicated ID
        /// gets one message however often it repeats; for [A, A, A, B] only A is reported once.
        /// Missing IDs are checked on distinct values, so each unknown ID is also reported once.
        /// This method only appends to the builder and leaves the decision to the caller.
        /// </summary>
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
