/*
 * A dialog for editing per-member wood settings against a .dat model and an MR input file. SetFile
 * must be called before the form loads. It stores both files, starts MR_Members_Wood_Result as the
 * input file's list, and builds the member, section and MR-section lookups that every later step
 * reads. On load the grid is filled from MR_Members_Wood_Result; in read-only mode that list is
 * first merged with section-derived defaults. Only after filling is CellValueChanged hooked, so
 * typing a member number then fills that row from its section defaults. Closing with OK parses and
 * checks every row into a new list: any error shows a message and keeps the form open, otherwise
 * the new list replaces the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    /// <summary>
    /// 骨組部材別設定(木質): TrussFormの骨組部材版
    /// </summary>
    public partial class MemberForm : Form
    {
        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        /// <summary>
        /// The list the caller reads back. Until a successful OK it is the input file's own list,
        /// or in read-only mode the merged list built on load.
        /// </summary>
        public List<MR_Member_Wood> MR_Members_Wood_Result { get; set; }

        /// <summary>
        /// Set false only by setResult when a row fails. FormClosing reads it to cancel the close
        /// and then sets it back to true.
        /// </summary>
        private bool IsValidDatas { get; set; }
        private bool IsReadOnly { get; set; }

        /// <summary>
        /// Keyed by dat member number; used to reject unknown member numbers and to find each
        /// member's 断面ID.
        /// </summary>
        private Dictionary<int, StanModel_Member> Dat_MemberDic { get; set; }
        /// <summary>
        /// Keyed by 断面ID; supplies the 材料番号 shown in the third column.
        /// </summary>
        private Dictionary<string, StanModel_Section> Dat_SectionDic { get; set; }
        /// <summary>
        /// Keyed by 断面記号 but looked up with a member's 断面ID, so a member whose 断面ID is not a key
        /// gets no defaults.
        /// </summary>
        private Dictionary<string, MR_Section_Wood> MR_SectionDic { get; set; }

        /// <summary>
        /// 部材番号, 断面記号, 材料番号の後に続く数値の列
        /// </summary>
        private static readonly string[] VALUE_HEADERS = new string[]
        {
            "寸法効果係数", "システム係数", "含水率影響係数", "低減係数(A)", "低減係数(I)", "低減係数(Z)",
            "燃え代X(mm)", "燃え代Y(mm)", "座屈長倍率X", "座屈長倍率Y",
            "横座屈長さX", "横座屈長さY", "有効横座屈長さ係数X", "有効横座屈長さ係数Y",
        };
        /// <summary>
        /// Name of the last grid column (index 17), which follows the three leading columns and the
        /// 14 VALUE_HEADERS columns.
        /// </summary>
        private const string SITE_COLUMN = "Site";

        public MemberForm(bool isReadOnly)
        {
            this.IsReadOnly = isReadOnly;
            InitializeComponent();

            // Column order is fixed: 0 member number, 1 section, 2 material, 3 to 16 the
            // VALUE_HEADERS in order, 17 site. getRowValues, the CellValueChanged handler and
            // checkValidData all index cells by these positions.
            addColumn("部材番号", "MemberNumber");
            addColumn("断面記号", "SectionName");
            addColumn("材料番号", "MaterialNo");
            foreach (var header in VALUE_HEADERS)
            {
                addColumn(header, header);
            }
            addColumn("配置", SITE_COLUMN);
            // The Site column, added as a text column just above, is handed by name to
            // UIUtil.SetDataGridViewComboboxColumn together with the names from
            // Common.SITE_TYPE_DIC.
            UIUtil.SetDataGridViewComboboxColumn(dataGridView1, Common.SITE_TYPE_DIC.Values.ToArray(), SITE_COLUMN, "配置", 60);

            this.Text = this.IsReadOnly ? "骨組部材別設定(参照)" : "骨組部材別設定";
            // Starts true, so a close that never ran validation is not cancelled by FormClosing.
            IsValidDatas = true;
        }

        public void SetFile(DatFile datFile, MR_inputFile mr_inputFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;

            // OKで新しいリストを設定するので、キャンセル時は入力をそのまま残す
            MR_Members_Wood_Result = mr_inputFile.MR_Members_Wood;

            // ToDictionary throws ArgumentException if two members, sections or MR sections share
            // a key, so SetFile fails on such files.
            Dat_MemberDic = datFile.Members.ToDictionary(x => x.部材番号);
            Dat_SectionDic = datFile.Sections.ToDictionary(x => x.断面ID);
            MR_SectionDic = mr_inputFile.MR_Sections_Wood.ToDictionary(x => x.断面記号);
        }

        private void addColumn(string header, string name)
        {
            var column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.Name = name;
            column.Width = 60;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns.Add(column);
        }

        private void MemberForm_Load(object sender, EventArgs e)
        {
            UIUtil.SetReadonlyView(dataGridView1, IsReadOnly);
            if (IsReadOnly == true)
            {
                // dat, inputで部材が異なる可能性があるので、存在するものに対して結果を設定する(全表示)
                var memberDic = new Dictionary<int, MR_Member_Wood>();
                // Builds one default entry for each dat member whose 断面ID has an MR section.
                // Stored entries then replace defaults with the same member number, and stored
                // entries without a default are dropped. For example, dat members 1, 2, 3 with MR
                // sections for 1 and 3, and stored entries for 3 and 7, give rows for 1 (default)
                // and 3 (stored).
                setDefaultMemberDatas(DatFile, MR_SectionDic, memberDic);
                foreach (MR_Member_Wood mr_member in MR_Members_Wood_Result)
                {
                    if (memberDic.ContainsKey(mr_member.MemberNumber))
                    {
                        memberDic[mr_member.MemberNumber] = mr_member;
                    }
                }
                // In read-only mode the result list itself is replaced by this merged list.
                MR_Members_Wood_Result = memberDic.Values.ToList();

                setDataGridView_wood();

                okButton.Visible = false;
                cancelButton.Text = "閉じる";
                UIUtil.SetReadOnlyFormMenuStrip(menuStrip1, contextMenuStrip1, IsReadOnly);
            }
            else
            {
                // In edit mode only the stored entries are shown; no defaults are added for other
                // members.
                setDataGridView_wood();
                // Section and material (columns 1 and 2) come from the dat, so they are locked.
                // The CellValueChanged handler fills them when a member number is entered.
                UIUtil.SetReadonlyColumn(dataGridView1.Columns[1], true);
                UIUtil.SetReadonlyColumn(dataGridView1.Columns[2], true);
            }
            dataGridView1.AllowUserToAddRows = !IsReadOnly;
            dataGridView1.AllowUserToDeleteRows = !IsReadOnly;
            // 値の設定後に繋ぐ(部材番号の入力で初期値を入れる)
            dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
        }

        private void setDataGridView_wood()
        {
            dataGridView1.Rows.Clear();
            foreach (var mr_member in MR_Members_Wood_Result)
            {
                // Entries whose member or section is missing from the dat are skipped.
                StanModel_Member stan_member;
                StanModel_Section stan_section;
                // The || short-circuits, so the section lookup runs only once the member is found.
                if (!Dat_MemberDic.TryGetValue(mr_member.MemberNumber, out stan_member)
                    || !Dat_SectionDic.TryGetValue(stan_member.断面ID, out stan_section))
                {
                    continue;
                }
                dataGridView1.Rows.Add(getRowValues(mr_member, stan_member, stan_section));
            }
        }

        /// <summary>
        /// Returns the 18 cell values in grid column order. The site is shown by its name from
        /// Common.SITE_TYPE_DIC, whose indexer throws if mr_member.Site is not a key.
        /// </summary>
        private static object[] getRowValues(MR_Member_Wood mr_member, StanModel_Member stan_member, StanModel_Section stan_section)
        {
            return new object[]
            {
                mr_member.MemberNumber.ToString(),
                stan_member.断面ID,
                stan_section.MaterialNo.ToString(),
                mr_member.ScaleEffectFactor.ToString(),
                mr_member.SystemFactor.ToString(),
                mr_member.MoistureContentEffectFactor.ToString(),
                mr_member.ReduceFactor_A.ToString(),
                mr_member.ReduceFactor_I.ToString(),
                mr_member.ReduceFactor_Z.ToString(),
                mr_member.BurnMargin_X.ToString(),
                mr_member.BurnMargin_Y.ToString(),
                mr_member.BucklingLengthMagnification_X.ToString(),
                mr_member.BucklingLengthMagnification_Y.ToString(),
                mr_member.LateralBucklingLength_X.ToString(),
                mr_member.LateralBucklingLength_Y.ToString(),
                mr_member.ValidLateralBucklingLengthFactor_X.ToString(),
                mr_member.ValidLateralBucklingLengthFactor_Y.ToString(),
                Common.SITE_TYPE_DIC[mr_member.Site],
            };
        }

        /// <summary>
        /// 断面(MR-SECTION-WOOD)の値を部材の初期値にする
        /// </summary>
        private static MR_Member_Wood getDefaultMember(int memberNumber, MR_Section_Wood mr_section)
        {
            // Only the nine values a section holds are copied. The buckling length ratios, lateral
            // buckling lengths and their factors keep whatever a new MR_Member_Wood holds.
            var mr_member = new MR_Member_Wood();
            mr_member.MemberNumber = memberNumber;
            mr_member.ScaleEffectFactor = mr_section.ScaleEffectFactor;
            mr_member.SystemFactor = mr_section.SystemFactor;
            mr_member.MoistureContentEffectFactor = mr_section.MoistureContentEffectFactor;
            mr_member.ReduceFactor_A = mr_section.ReduceFactor_A;
            mr_member.ReduceFactor_I = mr_section.ReduceFactor_I;
            mr_member.ReduceFactor_Z = mr_section.ReduceFactor_Z;
            mr_member.BurnMargin_X = mr_section.BurnMargin_X;
            mr_member.BurnMargin_Y = mr_section.BurnMargin_Y;
            mr_member.Site = mr_section.Site;
            return mr_member;
        }

        /// <summary>
        /// .datから算定用のListを作成
        /// </summary>
        private static void setDefaultMemberDatas(DatFile datFile, Dictionary<string, MR_Section_Wood> sectionDic, Dictionary<int, MR_Member_Wood> mr_members_wood)
        {
            // Members whose 断面ID is not a key of sectionDic get no entry. Add throws if the target
            // dictionary already holds that member number.
            foreach (var stan_member in datFile.Members)
            {
                //対象部材の断面定義があるかチェック
                if (sectionDic.ContainsKey(stan_member.断面ID))
                {
                    mr_members_wood.Add(stan_member.部材番号, getDefaultMember(stan_member.部材番号, sectionDic[stan_member.断面ID]));
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //部材番号に入力があった場合のみ
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
            {
                return;
            }

            var row = dataGridView1.Rows[e.RowIndex];
            int memberNumber;
            // A number that does not parse, or is not a dat member, is left as typed with no
            // message; checkValidData reports it on OK.
            if (!int.TryParse(row.Cells[0].Value.ToStrOrEmpty(), out memberNumber) || !Dat_MemberDic.ContainsKey(memberNumber))
            {
                return;
            }

            var stan_member = Dat_MemberDic[memberNumber];
            //断面がMR-SECTION登録されているかチェック
            if (!MR_SectionDic.ContainsKey(stan_member.断面ID))
            {
                UIUtil.ShowMessageBox("{0}の断面定義 MR-SECTION-WOODに登録されていない断面の部材番号です。断面定義を行った後、部材番号を入力して下さい。", Common.M_INPUT_FILE_EXP);
                return;
            }

            // Defaults come from the member's MR section and the material from its dat section.
            // Dat_SectionDic's indexer throws if the dat has no section with that 断面ID.
            var values = getRowValues(getDefaultMember(memberNumber, MR_SectionDic[stan_member.断面ID]), stan_member, Dat_SectionDic[stan_member.断面ID]);
            // Starting at 1 keeps the typed member number. Writing columns 1 to 17 raises
            // CellValueChanged again, but those calls return at the column check.
            for (int i = 1; i < values.Length; i++)
            {
                row.Cells[i].Value = values[i];
            }
        }

        private void MemberForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OKはここで検証する(Monoはボタンのクリック処理より先にDialogResultを設定して閉じる)
            // 検証に失敗した時だけ閉じない
            if (DialogResult == DialogResult.OK)
            {
                setResult();
            }
            // The flag is reset after cancelling, so a later Cancel or close is not blocked by the
            // earlier failed OK.
            if (IsValidDatas == false)
            {
                e.Cancel = true;
                IsValidDatas = true;
            }
        }

        #region ControlEvent
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the 1-based row of the entered cell in the menu item.
            rowIndexToolStripMenuItem.Text = $"L={e.RowIndex + 1}";
        }

        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cut is a copy followed by clearing the selected cells; no rows are removed.
            コピーToolStripMenuItem_Click(null, null);
            dataGridView1.DeleteSelectedCellsValue();
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.DoCopy();
        }

        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.Paste();
        }

        private void 行挿入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no current row the new row is appended. Otherwise a blank row is inserted at
            // the current position, pushing the current row down.
            var idx = UIUtil.GetCurrentRowIdx(dataGridView1);
            if (idx < 0)
            {
                行追加ToolStripMenuItem_Click(null, null);
            }
            else
            {
                dataGridView1.Rows.Insert(idx, 1);
            }
        }

        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.Rows.Add();
        }

        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int idx = UIUtil.GetCurrentRowIdx(dataGridView1);
            // The placeholder new row at the bottom cannot be removed, so it is ignored just like
            // having no current row.
            if (idx == -1 || dataGridView1.Rows[idx].IsNewRow == true)
            {
                return;
            }
            dataGridView1.Rows.RemoveAt(idx);
        }

        #endregion //ControlEvent

        #region private
        private void setResult()
        {
            string message;
            // Rows are collected into a fresh list, so a failed check leaves
            // MR_Members_Wood_Result unchanged.
            var tmpMR_Members_wood = new List<MR_Member_Wood>();
            IsValidDatas = checkValidData(tmpMR_Members_wood, out message);
            if (!IsValidDatas)
            {
                UIUtil.ShowMessageBox(message);
            }
            else
            {
                MR_Members_Wood_Result = tmpMR_Members_wood;
            }
        }

        private bool checkValidData(List<MR_Member_Wood> tmpMR_Members_wood, out string message)
        {
            var strBld = new StringBuilder();
            // Rows are read top to bottom until the placeholder new row. A failing row adds a line
            // to strBld and is skipped, while later rows are still checked, so all errors appear
            // in one message.
            for (int didx = 0; didx < dataGridView1.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView1.Rows[didx];
                if (row.IsNewRow == true)
                {
                    break;
                }

                // columnNo follows the cell being read, so the catch block can name the column
                // that failed to parse.
                int columnNo = 0;
                try
                {
                    //部材番号
                    var memberNumber = int.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    // Duplicates are compared only with rows already accepted. With member numbers
                    // 5, 5 the second row is reported, but if the first row failed a later check,
                    // the second is taken.
                    if (tmpMR_Members_wood.Any(x => x.MemberNumber == memberNumber))
                    {
                        strBld.AppendFormat("部材番号が重複しています。部材番号は重複しないように設定して下さい。 {0}行目" + Common.NEW_LINE, didx + 1);
                        continue;
                    }
                    if (!Dat_MemberDic.ContainsKey(memberNumber))
                    {
                        strBld.AppendFormat("{0}に無い部材番号です。 {1}行目: {2}" + Common.NEW_LINE, Common.DAT_FILE_EXP, didx + 1, memberNumber);
                        continue;
                    }

                    //断面記号, 材料番号(.datの値なので保存しない)
                    columnNo += 2;
                    if ((row.Cells[columnNo - 1].Value.IsNullOrEmptyStr()) || (row.Cells[columnNo].Value.IsNullOrEmptyStr()))
                    {
                        strBld.AppendFormat("データの入力に誤りがあります。 {0}行目" + Common.NEW_LINE, didx + 1);
                        continue;
                    }

                    //寸法効果係数～有効横座屈長さ係数Y
                    var values = new double[VALUE_HEADERS.Length];
                    // Reads columns 3 to 16 in VALUE_HEADERS order. A cell that double.Parse
                    // rejects throws, and the catch reports it with columnNo on that cell.
                    for (int i = 0; i < values.Length; i++)
                    {
                        columnNo++;
                        values[i] = double.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    }

                    //配置
                    columnNo++;
                    var site = UIUtil.GetSiteType(row.Cells[columnNo]);

                    //0＜入力OK: システム係数～低減係数(Z), 座屈長倍率, 有効横座屈長さ係数
                    //0以上: 寸法効果係数, 燃え代, 横座屈長さ
                    var isValid = true;
                    for (int i = 0; i < values.Length && isValid; i++)
                    {
                        // The index sets follow the comment above: 1 to 5, 8, 9, 12 and 13 take
                        // the not-zero check, and 0, 6, 7, 10 and 11 take the plain one. The loop
                        // stops at the first value that fails.
                        var notZero = (1 <= i && i <= 5) || i == 8 || i == 9 || i == 12 || i == 13;
                        isValid = notZero
                            ? UIUtil.CheckPlusDoubleNotZero(values[i], strBld, didx, VALUE_HEADERS[i])
                            : UIUtil.CheckPlusDouble(values[i], strBld, didx, VALUE_HEADERS[i]);
                    }
                    if (!isValid) continue;

                    var mr_member = new MR_Member_Wood();
                    mr_member.MemberNumber = memberNumber;
                    mr_member.ScaleEffectFactor = values[0];
                    mr_member.SystemFactor = values[1];
                    mr_member.MoistureContentEffectFactor = values[2];
                    mr_member.ReduceFactor_A = values[3];
                    mr_member.ReduceFactor_I = values[4];
                    mr_member.ReduceFactor_Z = values[5];
                    mr_member.BurnMargin_X = values[6];
                    mr_member.BurnMargin_Y = values[7];
                    mr_member.BucklingLengthMagnification_X = values[8];
                    mr_member.BucklingLengthMagnification_Y = values[9];
                    mr_member.LateralBucklingLength_X = values[10];
                    mr_member.LateralBucklingLength_Y = values[11];
                    mr_member.ValidLateralBucklingLengthFactor_X = values[12];
                    mr_member.ValidLateralBucklingLengthFactor_Y = values[13];
                    mr_member.Site = site;

                    tmpMR_Members_wood.Add(mr_member);
                }
                catch
                {
                    // For example, an empty 座屈長倍率X cell throws with columnNo 11 (3 + index 8), so
                    // the message names that header and shows the cell value.
                    strBld.AppendFormat("データの入力に誤りがあります。 {0}行目, {1}: {2}" + Common.NEW_LINE, didx + 1, dataGridView1.Columns[columnNo].HeaderText, dataGridView1.Rows[didx].Cells[columnNo].Value);
                }
            }

            message = strBld.ToString();
            // The data counts as valid only when no row added a message.
            return string.IsNullOrEmpty(message);
        }
        #endregion //private
    }
}
