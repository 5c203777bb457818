/*
 * A read-only grid that shows rows of strings passed in through SetCsvDatas before the form loads.
 * On load it makes as many numbered columns as the longest row holds and adds each row; with null
 * data the grid stays empty. The context menu copies the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    /// <summary>
    /// 断面算定結果一覧(_M_LST.csv)の参照
    /// </summary>
    public partial class SectionCalcResultForm : Form
    {
        /// <summary>
        /// 一覧の行(ファイルが無い時はnull)
        /// </summary>
        public List<List<string>> CsvDatas { get; private set; }

        public SectionCalcResultForm()
        {
            InitializeComponent();
            this.Text = Common.M_LST_FILE_EXP;
        }

        public void SetCsvDatas(List<List<string>> csvDatas)
        {
            CsvDatas = csvDatas;
        }

        private void SectionCalcResultForm_Load(object sender, EventArgs e)
        {
            UIUtil.SetReadonlyView(dataGridView1, true);
            if (CsvDatas == null)
            {
                return;
            }

            // 行ごとに列数が違うので、一番長い行に合わせる
            var columnCount = CsvDatas.Count == 0 ? 0 : CsvDatas.Max(x => x.Count);
            for (int i = 0; i < columnCount; i++)
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = (i + 1).ToString();
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns.Add(column);
            }

            foreach (var row in CsvDatas)
            {
                dataGridView1.Rows.Add(row.ToArray());
            }
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.DoCopy();
        }
    }
}
