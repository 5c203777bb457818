/*
 * Edits the single-element list: each grid row names up to MEMBER_COUNT member numbers that are
 * computed together, plus an optional reference member. The constructor builds the columns in
 * code, SetFile supplies the data, Load fills the rows, and the menu handlers provide clipboard
 * and row editing on the XSDataGridView. On OK, FormClosing runs setResult and checkValidData,
 * which parse the rows into a new list numbered in grid order. Only when parsing reported nothing
 * does it call the static CheckValidSingleElement, which checks members, duplicates, node
 * connectivity and the reference member. Any failure shows the messages and cancels the close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    /// <summary>
    /// 一本部材指定: 続けて算定する部材(10本まで)と、部材別設定を参照する部材
    /// </summary>
    public partial class SingleElementForm : Form
    {
        /// <summary>
        /// 一本部材の部材数(MR-SINGLEELEMENTの固定長)
        /// </summary>
        public const int MEMBER_COUNT = 10;

        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        public List<MR_SingleElement> MR_singleElementResults { get; set; }

        private bool IsValidDatas { get; set; }

        /// <summary>
        /// Columns are added after InitializeComponent creates dataGridView1, which gives index 0
        /// for No., 1 to 10 for the members and 11 for the reference member; checkValidData reads
        /// cells by these indexes.
        /// </summary>
        public SingleElementForm()
        {
            InitializeComponent();

            // No., 部材1～部材10, 設定参照部材
            addColumn("No.", true);
            for (int i = 1; i <= MEMBER_COUNT; i++)
            {
                addColumn("部材" + i, false);
            }
            addColumn("設定参照部材", false);

            IsValidDatas = true;
        }

        public void SetFile(MR_inputFile mr_inputFile, DatFile datFile)
        {
            MR_inputFile = mr_inputFile;
            DatFile = datFile;

            // OKで新しいリストを設定するので、キャンセル時は入力をそのまま残す
            MR_singleElementResults = mr_inputFile.MR_SingleElements;
        }

        private void addColumn(string header, bool isReadOnly)
        {
            var column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.Width = 50;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns.Add(column);
            UIUtil.SetReadonlyColumn(column, isReadOnly);
        }

        private void SingleElementForm_Load(object sender, EventArgs e)
        {
            dataGridView1.Rows.Clear();
            foreach (var mr_singleElement in MR_singleElementResults)
            {
                var values = new List<object>();
                values.Add(mr_singleElement.SingleElementNumber);
                for (int i = 0; i < MEMBER_COUNT; i++)
                {
                    // Positions past the element's member count show as empty cells, and members
                    // past MEMBER_COUNT are not shown.
                    values.Add(i < mr_singleElement.部材番号list.Count ? mr_singleElement.部材番号list[i] : null);
                }
                values.Add(mr_singleElement.ReferenceSettingNum);
                dataGridView1.Rows.Add(values.ToArray());
            }
        }

        private void SingleElementForm_FormClosing(object sender, FormClosingEventArgs e)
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
                IsValidDatas = true;
            }
        }

        #region ControlEvent
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The label is 1-based, so row index 0 shows L=1.
            rowIndexToolStripMenuItem.Text = $"L={e.RowIndex + 1}";
        }

        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cut is a copy followed by clearing the selected cells' values; no rows are removed.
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
            // With no current row, insert falls back to appending. Otherwise the new empty row
            // goes above the current one.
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
            // The new-row placeholder cannot be removed, so a delete on that row does nothing.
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
            var tmpMR_singleElements = new List<MR_SingleElement>();
            // As in the section form, only a list that passes every check replaces
            // MR_singleElementResults.
            IsValidDatas = checkValidData(tmpMR_singleElements, out message);
            if (!IsValidDatas)
            {
                UIUtil.ShowMessageBox(message);
            }
            else
            {
                MR_singleElementResults = tmpMR_singleElements;
            }
        }

        /// <summary>
        /// 表を一本部材のリストにし、CheckValidSingleElementで検証する。部材が1本も無い行は登録しない
        /// </summary>
        private bool checkValidData(List<MR_SingleElement> tmpMR_singleElements, out string message)
        {
            var strBld = new StringBuilder();
            for (int didx = 0; didx < dataGridView1.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView1.Rows[didx];
                if (row.IsNewRow == true)
                {
                    break;
                }

                var mr_singleElement = new MR_SingleElement();
                // 部材1～部材10, 設定参照部材
                for (int columnNo = 1; columnNo <= MEMBER_COUNT + 1; columnNo++)
                {
                    int? val;
                    if (!Util.TryParseIntOrNull(row.Cells[columnNo].Value.ToStrOrEmpty(), out val))
                    {
                        strBld.AppendFormat("整数ではありません。: {0} {1}行目 {2}" + Common.NEW_LINE, row.Cells[columnNo].Value, didx + 1, dataGridView1.Columns[columnNo].HeaderText);
                    }
                    else if (columnNo <= MEMBER_COUNT)
                    {
                        mr_singleElement.部材番号list.Add(val);
                    }
                    else
                    {
                        mr_singleElement.ReferenceSettingNum = val;
                    }
                }

                // A row with no member numbers is dropped without a message when it is fully
                // blank, but it is an error when it still has a reference member.
                if (mr_singleElement.部材番号list.Any(x => x.HasValue))
                {
                    // 番号は表の順に振り直す
                    mr_singleElement.SingleElementNumber = tmpMR_singleElements.Count + 1;
                    tmpMR_singleElements.Add(mr_singleElement);
                }
                else if (mr_singleElement.ReferenceSettingNum.HasValue)
                {
                    strBld.AppendFormat("部材番号が入力されていません。 {0}行目" + Common.NEW_LINE, didx + 1);
                }
            }

            // The structural checks run only after every cell parsed, so their messages never mix
            // with parse errors.
            if (strBld.Length == 0)
            {
                string msg;
                CheckValidSingleElement(tmpMR_singleElements, DatFile, out msg);
                strBld.Append(msg);
            }

            message = strBld.ToString();
            return string.IsNullOrEmpty(message);
        }
        #endregion //private

        /// <summary>
        /// 一本部材の設定が算定できるかを検証する。問題が無ければmessageは空
        /// 部材番号は前詰めで10本まで、.datの部材であること、一本部材どうしで重複しないこと、
        /// 前の部材のJ端と次の部材のI端がつながること、設定参照部材はその一本部材の部材であること
        /// </summary>
        public static bool CheckValidSingleElement(List<MR_SingleElement> mr_singleElements, DatFile datFile, out string message)
        {
            var strBld = new StringBuilder();
            // The set spans every element in the list, so a member number may appear in only one
            // single element, and only once within it.
            var usedMembers = new HashSet<int>();

            foreach (var mr_singleElement in mr_singleElements)
            {
                var no = mr_singleElement.SingleElementNumber;
                var memberNos = mr_singleElement.部材番号list;

                // An element with too many entries, or one that fails Util.CheckFillData, gets one
                // message and skips its member checks.
                if (memberNos.Count > MEMBER_COUNT || !Util.CheckFillData(memberNos))
                {
                    strBld.AppendFormat("一本部材 No.{0}: 部材番号は部材1から詰めて{1}本まで入力して下さい。" + Common.NEW_LINE, no, MEMBER_COUNT);
                    continue;
                }

                StanModel_Member before = null;
                foreach (var memberNo in memberNos.Where(x => x.HasValue).Select(x => x.Value))
                {
                    var member = datFile.Members.Find(x => x.部材番号 == memberNo);
                    if (member == null)
                    {
                        strBld.AppendFormat("一本部材 No.{0}: {1}に無い部材番号です。: {2}" + Common.NEW_LINE, no, Common.DAT_FILE_EXP, memberNo);
                    }
                    else if (!usedMembers.Add(memberNo))
                    {
                        strBld.AppendFormat("一本部材 No.{0}: 部材番号が重複しています。: {1}" + Common.NEW_LINE, no, memberNo);
                    }
                    else if (before != null && before.NodeNoJ != member.NodeNoI)
                    {
                        strBld.AppendFormat("一本部材 No.{0}: 部材{1}のJ端と部材{2}のI端がつながっていません。" + Common.NEW_LINE, no, before.部材番号, memberNo);
                    }
                    // before is updated even after a failed check. A number missing from datFile
                    // sets it to null, so the next member's connection is not checked.
                    before = member;
                }

                // The reference member must be one of this element's own member numbers, compared
                // as nullable ints.
                if (mr_singleElement.ReferenceSettingNum.HasValue && !memberNos.Contains(mr_singleElement.ReferenceSettingNum))
                {
                    strBld.AppendFormat("一本部材 No.{0}: 設定参照部材はこの一本部材の部材番号から選んで下さい。: {1}" + Common.NEW_LINE, no, mr_singleElement.ReferenceSettingNum);
                }
            }

            message = strBld.ToString();
            return string.IsNullOrEmpty(message);
        }
    }
}
