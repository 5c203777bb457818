/*
 * Shows and edits per-member settings for wood truss members, with one grid row per MR_Truss_Wood
 * entry. SetFile must be called before the form loads, because it stores both files, takes the
 * input file's truss list as the starting result, and builds the three lookup dictionaries that
 * every later step reads. On load, read-only mode rebuilds the list from the dat file with saved
 * entries laid over it, while edit mode shows the saved list and unlocks the value columns. When
 * column 0 of a row changes, the row is refilled from the dat section and the MR section. Closing
 * with OK parses every row into a new list; it replaces MR_Trusses_Wood_Result only if all rows
 * pass, otherwise the close is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    public partial class TrussForm : Form
    {
        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        /// <summary>
        /// Holds the rows the grid shows. After SetFile it is the input file's own list object; a
        /// successful OK, or read-only loading, replaces it with a new list rather than changing
        /// that one.
        /// </summary>
        public List<MR_Truss_Wood> MR_Trusses_Wood_Result { get; set; }

        /// <summary>
        /// Starts true. A failed validation sets it false so FormClosing cancels the close, and
        /// FormClosing then sets it back to true so a later Cancel close is not blocked.
        /// </summary>
        private bool IsValidDatas { get; set; }
        private bool IsReadOnly { get; set; }

        private Dictionary<int, StanModel_Truss> Dat_TrussDic { get; set; }
        private Dictionary<string, StanModel_Section> Dat_SectionDic { get; set; }
        /// <summary>
        /// Keyed by the MR section's 断面記号, yet every lookup passes a dat truss's 断面ID, so the two
        /// must hold the same text for a member to be shown or filled.
        /// </summary>
        private Dictionary<string, MR_Section_Wood> MR_SectionDic { get; set; }

        /// <summary>
        /// isReadOnly is fixed here: it picks the window title now and is read again on Load to
        /// choose the grid mode.
        /// </summary>
        public TrussForm(bool isReadOnly)
        {
            this.IsReadOnly = isReadOnly;
            InitializeComponent();

            this.Text = this.IsReadOnly ? Common.TRUSS_REFERENCE_TITLE : Common.TRUSS_TITLE;
            IsValidDatas = true;
        }

        public void SetFile(DatFile datFile, MR_inputFile mr_inputFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;

            MR_Trusses_Wood_Result = mr_inputFile.MR_Trusses_Wood;

            // ToDictionary throws on a duplicate key, so the dat trusses, dat sections and MR
            // sections must each have unique keys or SetFile fails.
            Dat_TrussDic = datFile.Trusses.ToDictionary(x => x.部材番号);
            Dat_SectionDic = datFile.Sections.ToDictionary(x => x.断面ID);
            MR_SectionDic = mr_inputFile.MR_Sections_Wood.ToDictionary(x => x.断面記号);
        }

        private void TrussForm_Load(object sender, EventArgs e)
        {
            UIUtil.SetReadonlyView(dataGridView_Wood, IsReadOnly);
            if (IsReadOnly == true)
            {
                setReadOnlyForm();
            }
            else
            {
                setEditForm();
            }
            // Edit mode lets the user add and delete rows even though the designer turns both off.
            dataGridView_Wood.AllowUserToAddRows = !IsReadOnly;
            dataGridView_Wood.AllowUserToDeleteRows = !IsReadOnly;
        }

        private void setReadOnlyForm()
        {
            // dat, inputで部材が異なる可能性があるので、存在するものに対して、結果を設定する
            // 全表示
            var trussDic = new Dictionary<int, MR_Truss_Wood>();
            setDefaultTrussDatas(DatFile, MR_inputFile, MR_SectionDic, trussDic);
            // Saved entries replace defaults only for members already in trussDic. For example,
            // with dat members 1, 2 and 3 all on registered sections and saved entries for 2 and
            // 9, rows 1 and 3 show defaults, 2 shows its saved values, and 9 is dropped.
            foreach (MR_Truss_Wood mr_truss in MR_Trusses_Wood_Result)
            {
                if (trussDic.ContainsKey(mr_truss.TrussNumber))
                {
                    trussDic[mr_truss.TrussNumber] = mr_truss;
                }
            }
            // The merged list replaces the result, so a read-only session hands back this list and
            // not the input file's list.
            MR_Trusses_Wood_Result = trussDic.Values.ToList();
            
            setDataGridView_wood();

            // With OK hidden, the button no longer offers the path where FormClosing validates.
            okButton.Visible = false;
            cancelButton.Text = "閉じる";

            UIUtil.SetReadOnlyFormMenuStrip(menuStrip1, contextMenuStrip1, IsReadOnly);
        }

        private void setEditForm()
        {
            setDataGridView_wood();

            // The designer makes every column read-only; .NET ignores that on a read-only grid, Mono
            // keeps it.
            foreach (DataGridViewColumn column in dataGridView_Wood.Columns)
            {
                column.ReadOnly = false;
            }
            // Columns 1 and 2 stay locked because CellValueChanged fills them from the dat file
            // whenever column 0 changes.
            UIUtil.SetReadonlyColumn(dataGridView_Wood.Columns[1], true);
            UIUtil.SetReadonlyColumn(dataGridView_Wood.Columns[2], true);
        }

        /// <summary>
        /// Clears the grid and writes one row per result entry in list order, with values in the
        /// designer's column order. checkValidData and CellValueChanged read and write cells by the
        /// same indexes, so all three must change together.
        /// </summary>
        private void setDataGridView_wood()
        {
            dataGridView_Wood.Rows.Clear();

            foreach (var mr_truss in MR_Trusses_Wood_Result)
            {
                // Every entry needs its member in the dat file and its section in both section
                // dictionaries; entries missing any of these are skipped.
                StanModel_Truss stan_truss;
                StanModel_Section stan_section;
                if (!Dat_TrussDic.TryGetValue(mr_truss.TrussNumber, out stan_truss)
                    || !Dat_SectionDic.TryGetValue(stan_truss.断面ID, out stan_section)
                    || !MR_SectionDic.ContainsKey(stan_truss.断面ID))
                {
                    continue;
                }
                var mr_section = MR_SectionDic[stan_truss.断面ID];

                // Order matters: position in this list is the column index.
                List<object> values = new List<object>();

                //1 部材番号
                values.Add(mr_truss.TrussNumber);
                //2 断面記号
                values.Add(stan_truss.断面ID);
                //3 材料番号
                values.Add(stan_section.MaterialNo);
                //4 システム係数
                values.Add(mr_truss.SystemFactor);
                //5 含水率影響係数
                values.Add(mr_truss.MoistureContentEffectFactor);
                //6 低減係数(A)= (100-affactk100)/100
                values.Add(mr_truss.ReduceFactor_A);
                //7 燃え代X(mm)
                values.Add(mr_truss.BurnMargin_X);
                //8 燃え代Y(mm)
                values.Add(mr_truss.BurnMargin_Y);
                //9 座屈長倍率X
                values.Add(mr_truss.BucklingLengthMagnification_X);
                //10 座屈長倍率Y
                values.Add(mr_truss.BucklingLengthMagnification_Y);

                dataGridView_Wood.Rows.Add(values.ToArray());
            }
        }

        private void TrussForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK is validated here, as it closes the form: Mono sets the DialogResult, and so
            // closes, before the button's Click handlers run. The flag keeps the dialog open when
            // rows are invalid.
            if (DialogResult == DialogResult.OK)
            {
                setMR_Trusses_Wood_Result();
            }
            // Cancel and the close box reach here with the flag still true, and the form closes
            // normally.
            if (IsValidDatas == false)
            {
                e.Cancel = true;
                // Reset so the next close attempt, for example through Cancel, is not blocked by
                // this failure.
                IsValidDatas = true;
            }
            else
            {
                return;
            }
        }

        #region ControlEvent
        /// <summary>
        /// Shows the row number counted from 1; entering row index 4 shows L=5.
        /// </summary>
        private void dataGridView_Wood_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            rowIndexToolStripMenuItem.Text = $"L={e.RowIndex + 1}";
        }

        /// <summary>
        /// Cut is the Copy handler followed by the grid's clearing call. Passing null arguments is
        /// harmless because the Copy handler ignores them.
        /// </summary>
        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            コピーToolStripMenuItem_Click(null, null);
            dataGridView_Wood.DeleteSelectedCellsValue();
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView_Wood.DoCopy();
        }

        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView_Wood.Paste();
        }

        /// <summary>
        /// With no current row (an index below zero), this falls back to appending. Otherwise one
        /// blank row is inserted at the current index, which pushes the current row down by one.
        /// </summary>
        private void 行挿入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var idx = UIUtil.GetCurrentRowIdx(dataGridView_Wood);
            if (idx < 0)
            {
                行追加ToolStripMenuItem_Click(null, null);
            }
            else
            {
                dataGridView_Wood.Rows.Insert(idx, 1);
            }
        }

        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView_Wood.Rows.Add();
        }

        /// <summary>
        /// Does nothing when there is no current row or when the current row is the new-row
        /// placeholder, which DataGridView refuses to remove.
        /// </summary>
        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int idx = UIUtil.GetCurrentRowIdx(dataGridView_Wood);
            if (idx == -1)
            {
                return;
            }
            else if (dataGridView_Wood.Rows[idx].IsNewRow == true)
            {
                return;
            }

            dataGridView_Wood.Rows.RemoveAt(idx);
        }

        #endregion //ControlEvent

        #region private

        /// <summary>
        /// Validation fills a temporary list, so a failing grid leaves the previous result
        /// untouched. FormClosing reads the IsValidDatas flag set here, not the return value.
        /// </summary>
        private bool setMR_Trusses_Wood_Result()
        {
            string message;
            var tmpMR_Trusses_wood = new List<MR_Truss_Wood>();
            IsValidDatas = checkValidData(tmpMR_Trusses_wood, out message);
            if(!IsValidDatas)
            {
                UIUtil.ShowMessageBox(message);
                return false;
            }
            else
            {
                MR_Trusses_Wood_Result = tmpMR_Trusses_wood;
                return true;
            }
        }

        /// <summary>
        /// Walks the rows, adding each row that passes every check to tmpMR_Trusses_wood and
        /// appending a message for each row that fails. It returns true only when no message was
        /// written.
        /// </summary>
        private bool checkValidData(List<MR_Truss_Wood> tmpMR_Trusses_wood, out string message)
        {
            var strBld = new StringBuilder();
            for (int didx = 0; didx < dataGridView_Wood.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView_Wood.Rows[didx];
                // Stops at the new-row placeholder, which DataGridView keeps as the last row.
                if (row.IsNewRow == true)
                {
                    break;
                }

                //行取得
                int columnNo = 0;
                // columnNo tracks which cell is being parsed, so the catch can name the failing
                // column. int.Parse and double.Parse throw on text that is not a number.
                try
                {
                    MR_Truss_Wood mr_truss = new MR_Truss_Wood();

                    //部材番号
                    var trussNumber = int.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    // Compares only against rows already accepted, so the first occurrence is kept
                    // and later copies are reported. A repeat of a row that was rejected earlier
                    // is not flagged as a duplicate.
                    if (tmpMR_Trusses_wood.Any(x => x.TrussNumber == trussNumber))
                    {
                        strBld.AppendFormat("部材番号が重複しています。部材番号は重複しないように設定して下さい。 {0}行目" + Common.NEW_LINE, didx + 1);
                        continue;
                    }
                    // A number unknown to the dat file is rejected even if the other cells are
                    // valid.
                    if (!Dat_TrussDic.ContainsKey(trussNumber))
                    {
                        strBld.AppendFormat("{0}に無い部材番号です。 {1}行目: {2}" + Common.NEW_LINE, Common.DAT_FILE_EXP, didx + 1, trussNumber);
                        continue;
                    }

                    //断面記号
                    columnNo++;
                    //材料番号
                    columnNo++;
                    // Columns 1 and 2 are checked for presence only; mr_truss takes no value from
                    // them.
                    if ((row.Cells[columnNo - 1].Value.IsNullOrEmptyStr()) || (row.Cells[columnNo].Value.IsNullOrEmptyStr()))
                    {
                        strBld.AppendFormat("データの入力に誤りがあります。 {0}行目" + Common.NEW_LINE, didx + 1);
                        continue;
                    }

                    //システム係数
                    columnNo++;
                    var systemFactor = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //含水率影響係数
                    columnNo++;
                    var moistureContentEffectFactor = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //低減係数(A)= (100-affactk100)/100
                    columnNo++;
                    var reductionFactorA = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //燃え代X(mm)
                    columnNo++;
                    var burnMarginX = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //燃え代Y(mm)
                    columnNo++;
                    var burnMarginY = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //座屈長倍率
                    columnNo++;
                    var bucklingMagnificationX = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //座屈長倍率
                    columnNo++;
                    var bucklingMagnificationY = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());

                    //0＜入力OK
                    if (!UIUtil.CheckPlusDoubleNotZero(systemFactor, strBld, didx, "システム係数")) continue;
                    if (!UIUtil.CheckPlusDoubleNotZero(moistureContentEffectFactor, strBld, didx, "含水率影響係数")) continue;
                    if (!UIUtil.CheckPlusDoubleNotZero(reductionFactorA, strBld, didx, "低減係数(A)")) continue;

                    //０以上＜入力OK
                    if (!UIUtil.CheckPlusDouble(burnMarginX, strBld, didx, "燃え代X(mm)")) continue;
                    if (!UIUtil.CheckPlusDouble(burnMarginY, strBld, didx, "燃え代Y(mm)")) continue;
                    if (!UIUtil.CheckPlusDouble(bucklingMagnificationX, strBld, didx, "座屈長倍率X")) continue;
                    if (!UIUtil.CheckPlusDouble(bucklingMagnificationY, strBld, didx, "座屈長倍率Y")) continue;

                    mr_truss.TrussNumber = trussNumber;
                    mr_truss.SystemFactor = systemFactor;
                    mr_truss.MoistureContentEffectFactor = moistureContentEffectFactor;
                    mr_truss.ReduceFactor_A = reductionFactorA;
                    mr_truss.BurnMargin_X = burnMarginX;
                    mr_truss.BurnMargin_Y = burnMarginY;
                    mr_truss.BucklingLengthMagnification_X = bucklingMagnificationX;
                    mr_truss.BucklingLengthMagnification_Y = bucklingMagnificationY;

                    tmpMR_Trusses_wood.Add(mr_truss);
                }
                catch
                {
                    // columnNo is advanced before each parse, so this names the cell that threw.
                    // For example, text abc in column 3 reports that column's header and abc.
                    strBld.AppendFormat("データの入力に誤りがあります。 {0}行目, {1}: {2}" + Common.NEW_LINE, didx + 1, dataGridView_Wood.Columns[columnNo].HeaderText, dataGridView_Wood.Rows[didx].Cells[columnNo].Value);
                }
            }

            // An empty builder means every row passed; a message from even one row fails the whole
            // grid.
            message = strBld.ToString();
            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// .datから算定用のListを作成
        /// </summary>
        /// <param name="mr_trusses_wood"></param>
        private static void setDefaultTrussDatas(DatFile datFile, MR_inputFile mr_inputFile, Dictionary<string, MR_Section_Wood> sectionDic, Dictionary<int, MR_Truss_Wood> mr_trusses_wood)
        {
            foreach (var stan_truss in datFile.Trusses)
            {
                //対象トラスの断面定義があるかチェック
                if (sectionDic.ContainsKey(stan_truss.断面ID))
                {
                    var mr_section = sectionDic[stan_truss.断面ID];
                    //初期値を格納

                    var mr_truss = new MR_Truss_Wood();
                    mr_truss.TrussNumber = stan_truss.部材番号;
                    mr_truss.SystemFactor = mr_section.SystemFactor;
                    mr_truss.MoistureContentEffectFactor = mr_section.MoistureContentEffectFactor;
                    mr_truss.ReduceFactor_A = mr_section.ReduceFactor_A;
                    mr_truss.BurnMargin_X = mr_section.BurnMargin_X;
                    mr_truss.BurnMargin_Y = mr_section.BurnMargin_Y;
                    mr_truss.BucklingLengthMagnification_X = 1;
                    mr_truss.BucklingLengthMagnification_Y = 1;
                    mr_trusses_wood.Add(mr_truss.TrussNumber, mr_truss);
                }
            }
        }
        /// <summary>
        /// When column 0 of a data row changes to a member number found in the dat file, this
        /// overwrites columns 1 to 9 with that member's section ID, material number and MR section
        /// defaults, and resets both buckling magnifications to 1.0. Any values already typed in
        /// those columns are lost. Empty, non-numeric or unknown numbers leave the row unchanged,
        /// and checkValidData reports them on OK.
        /// </summary>
        private void dataGridView_Wood_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //部材番号に入力があった場合のみ
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
            {
                return;
            }

            var row = dataGridView_Wood.Rows[e.RowIndex];
            if (string.IsNullOrEmpty(row.Cells[0].Value.ToStrOrEmpty()))
            {
                return;
            }

            //入力した部材番号を取得
            int trussNumber;
            if (!int.TryParse(row.Cells[0].Value.ToStrOrEmpty(), out trussNumber))
            {
                return;
            }

            //datに記号が存在するかチェック
            if (!Dat_TrussDic.ContainsKey(trussNumber))
            {
                return;
            }

            var stan_truss = Dat_TrussDic[trussNumber];
            var stan_section = Dat_SectionDic[stan_truss.断面ID];

            //断面がMR-SECTION登録されているかチェック
            if(!MR_SectionDic.ContainsKey(stan_truss.断面ID))
            {
                UIUtil.ShowMessageBox("{0}の断面定義 MR-SECTION-WOODに登録されていない断面のトラス部材番号です。断面定義を行った後、トラス部材番号を入力して下さい。", Common.M_INPUT_FILE_EXP);
                return;
            }

            var mr_section = MR_SectionDic[stan_truss.断面ID];

            // Starts at 1 and pre-increments, so the nine assignments land on indexes 1 through 9,
            // matching setDataGridView_wood's order.
            int columnNo = 1;
            //部材番号
            //断面記号
            row.Cells[columnNo].Value = stan_truss.断面ID;
            //材料番号
            row.Cells[++columnNo].Value = stan_section.MaterialNo;
            //システム係数
            row.Cells[++columnNo].Value = mr_section.SystemFactor;
            //含水率影響係数
            row.Cells[++columnNo].Value = mr_section.MoistureContentEffectFactor;
            //低減係数(A)
            row.Cells[++columnNo].Value = mr_section.ReduceFactor_A;
            //燃え代X(mm)
            row.Cells[++columnNo].Value = mr_section.BurnMargin_X;
            //燃え代Y(mm)
            row.Cells[++columnNo].Value = mr_section.BurnMargin_Y;
            //座屈長倍率X
            row.Cells[++columnNo].Value = 1.0;
            //座屈長倍率Y
            row.Cells[++columnNo].Value = 1.0;
        }
        #endregion //private
    }

}
