/*
 * Helpers for DataGridView-based editing forms. They read the current row and show message boxes
 * under the shared title. Validators append one-based row error messages to a caller's
 * StringBuilder instead of throwing. Other helpers toggle read-only state with matching grey or
 * white backgrounds, swap a bound column for a combo box column, and strip edit items from menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace PELTERA.XSection
{
    public class UIUtil
    {
        /// <summary>
        /// Returns the index of the grid's current row, or -1 when the grid is null or has no
        /// current row, so callers can test for a selection with one comparison.
        /// </summary>
        public static int GetCurrentRowIdx(DataGridView dataGrid)
        {
            if (dataGrid == null)
            {
                return -1;
            }

            if (dataGrid.CurrentRow == null)
            {
                return -1;
            }

            return dataGrid.CurrentRow.Index;
        }

        /// <summary>
        /// メッセージボックスを表示する
        /// </summary>
        public static void ShowMessageBox(string format, params object[] args)
        {
            MessageBox.Show(string.Format(format, args), Common.XSECTION_TITLE);
        }

        /// <summary>
        /// メッセージボックスを表示する
        /// </summary>
        public static DialogResult ShowOkCancelMessageBox(string format, params object[] args)
        {
            return MessageBox.Show(string.Format(format, args), Common.XSECTION_TITLE, MessageBoxButtons.OKCancel);
        }

        /// <summary>
        /// 整数を列挙体に変換する
        /// </summary>
        public static ENUM EnumParseFromIntStr_UICheck<ENUM>(string s, StringBuilder sb, int rowi, string header)
             where ENUM : struct
        {
            // IsNullOrWhiteSpace already covers null and empty, so blank or whitespace-only input
            // counts as missing.
            if (String.IsNullOrEmpty(s) || String.IsNullOrWhiteSpace(s))
            {
                // rowi is zero-based, so the message shows rowi + 1 as the row number the user
                // sees.
                sb.AppendFormat("必須の箇所に入力がありません。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return new ENUM();
            }

            int value;
            if (!int.TryParse(s, out value))
            {
                sb.AppendFormat("整数ではありません。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return new ENUM();
            }

            // TryParse alone accepts any int, so IsDefined keeps values with no declared enum
            // member out.
            if (!Enum.IsDefined(typeof(ENUM), value))
            {
                sb.AppendFormat("範囲外の整数です。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return new ENUM();
            }

            return (ENUM)Enum.ToObject(typeof(ENUM), value);
        }


        /// <summary>
        /// 整数を列挙体に変換する(Null値は許容)
        /// </summary>
        public static ENUM? EnumParseFromIntStr_UICheck_NullOK<ENUM>(string s, StringBuilder sb, int rowi, string header)
             where ENUM : struct
        {
            if (String.IsNullOrEmpty(s) || String.IsNullOrWhiteSpace(s))
            {
                return null;
            }

            int value;
            if (!int.TryParse(s, out value))
            {
                sb.AppendFormat("整数ではありません。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return null;
            }

            if (!Enum.IsDefined(typeof(ENUM), value))
            {
                sb.AppendFormat("範囲外の整数です。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return null;
            }

            return (ENUM)Enum.ToObject(typeof(ENUM), value);
        }

        /// <summary>
        ///  オブジェクトを文字列に変換する
        /// </summary>
        public static string String_UICheck(object obj, StringBuilder sb, int rowi, string header)
        {
            // The value goes through ToStrOrEmpty before the blank check.
            var s = obj.ToStrOrEmpty();
            if (String.IsNullOrEmpty(s) || String.IsNullOrWhiteSpace(s))
            {
                // On blank input the message's first placeholder shows the blank value, and
                // string.Empty is returned.
                sb.AppendFormat("必須の箇所に入力がありません。: {0} {1}行目 {2}" + Common.NEW_LINE, s, rowi + 1, header);
                return string.Empty;
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// 0以上かどうかをチェックする。
        /// </summary>
        public static bool CheckPlusInt(int val, StringBuilder sb, string header)
        {
            if (val < 0)
            {
                sb.AppendFormat("データの入力に誤りがあります。正の値で入力して下さい。 {0}: {1}", header, val);
                return false;
            }
            return true;
        }

        /// <summary>
        /// double値が0以上かどうかをチェックする。
        /// </summary>
        public static bool CheckPlusDouble(double val, StringBuilder sb, string header)
        {
            if (val < 0)
            {
                sb.AppendFormat("データの入力に誤りがあります。正の値で入力して下さい。{0}: {1}" + Common.NEW_LINE, header, val);
                return false;
            }
            return true;
        }

        /// <summary>
        /// double値が0以上かどうかをチェックする。
        /// </summary>
        public static bool CheckPlusDouble(double val, StringBuilder sb, int rowi, string header)
        {
            if (val < 0)
            {
                sb.AppendFormat("データの入力に誤りがあります。0もしくは正の値で入力して下さい。{0}行目 {1}: {2}" + Common.NEW_LINE, rowi + 1, header, val);
                return false;
            }
            return true;
        }

        /// <summary>
        /// double値が0より大きいかどうかをチェックする。
        /// </summary>
        public static bool CheckPlusDoubleNotZero(double val, StringBuilder sb, int rowi, string header)
        {
            if (val <= 0)
            {
                sb.AppendFormat("データの入力に誤りがあります。正の値で入力して下さい。{0}行目 {1}: {2}" + Common.NEW_LINE, rowi + 1, header, val);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets ReadOnly on the whole grid and colours its default cell style, grey for read-only
        /// and white for editable, so the state is visible.
        /// </summary>
        public static void SetReadonlyView(DataGridView view, bool isReadonly)
        {
            view.ReadOnly = isReadonly;
            if (isReadonly)
            {
                view.DefaultCellStyle.BackColor = Color.LightGray;
            }
            else
            {
                view.DefaultCellStyle.BackColor = Color.White;
            }
        }

        public static void SetReadonlyColumn(DataGridViewColumn column, bool isReadonly)
        {
            column.ReadOnly = isReadonly;
            if (isReadonly)
            {
                column.DefaultCellStyle.BackColor = Color.LightGray;
            }
            else
            {
                column.DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Uses the cell's own Style, so the colour applies to this cell alone.
        /// </summary>
        public static void SetReadonlyCell(DataGridViewCell cell, bool isReadonly)
        {
            cell.ReadOnly = isReadonly;
            if (isReadonly)
            {
                cell.Style.BackColor = Color.LightGray;
            }
            else
            {
                cell.Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Replaces the column named propertyName with a combo box column bound to the same data
        /// property and offering arr as choices. The old column must already exist, or the index
        /// lookup fails.
        /// </summary>
        public static void SetDataGridViewComboboxColumn(XSDataGridView view, string[] arr, string propertyName, string header, int width)
        {
            DataGridViewComboBoxColumn comboBox = new DataGridViewComboBoxColumn();
            comboBox.Items.AddRange(arr);
            comboBox.Width = width;
            comboBox.DataPropertyName = propertyName;
            comboBox.HeaderText = header;
            // Inserting at the old column's index pushes the old column one place right, so the
            // new one takes its position.
            view.Columns.Insert(view.Columns[propertyName].Index, comboBox);
            view.Columns.Remove(propertyName);
            // The name is set only after removal, so Remove(propertyName) finds only the old
            // column and the new one keeps the same name for later lookups.
            comboBox.Name = propertyName;
        }

        public static void SetDataGridViewComboboxCell(DataGridViewComboBoxCell cell, string[] arr)
        {
            if (cell == null)
            {
                return;
            }
            // Clearing first replaces the choices rather than appending to any items already
            // present.
            cell.Items.Clear();
            cell.Items.AddRange(arr);
        }

        public static SiteType GetSiteType(DataGridViewCell cell)
        {
            string tmpStr = cell.Value.ToStrOrEmpty();
            // Looks up by display text. When no entry's value matches, FirstOrDefault yields a
            // default pair whose Key is default(SiteType).
            return Common.SITE_TYPE_DIC.FirstOrDefault(x => x.Value == tmpStr).Key;
        }

        public static void SetReadOnlyFormMenuStrip(MenuStrip menuStrip, ContextMenuStrip contextMenuStrip, bool isReadOnly)
        {
            // Only the read-only case does anything. Passing false does not restore items removed
            // earlier.
            if (isReadOnly)
            {
                // Assumes the first top-level menu item is a ToolStripMenuItem whose drop-down
                // holds the edit commands.
                var tmpMenuGroup = menuStrip.Items[0] as ToolStripMenuItem;
                // RemoveByKey works by item name, and the same keys are removed from both the main
                // menu and the context menu.
                tmpMenuGroup.DropDownItems.RemoveByKey("切り取りToolStripMenuItem");
                tmpMenuGroup.DropDownItems.RemoveByKey("貼り付けToolStripMenuItem");
                tmpMenuGroup.DropDownItems.RemoveByKey("行挿入ToolStripMenuItem");
                tmpMenuGroup.DropDownItems.RemoveByKey("行追加ToolStripMenuItem");
                tmpMenuGroup.DropDownItems.RemoveByKey("行削除ToolStripMenuItem");
                tmpMenuGroup.DropDownItems.RemoveByKey("toolStripSeparator");

                contextMenuStrip.Items.RemoveByKey("切り取りToolStripMenuItem");
                contextMenuStrip.Items.RemoveByKey("貼り付けToolStripMenuItem");
                contextMenuStrip.Items.RemoveByKey("行挿入ToolStripMenuItem");
                contextMenuStrip.Items.RemoveByKey("行追加ToolStripMenuItem");
                contextMenuStrip.Items.RemoveByKey("行削除ToolStripMenuItem");
                contextMenuStrip.Items.RemoveByKey("toolStripSeparator");
            }
        }
    }
}
