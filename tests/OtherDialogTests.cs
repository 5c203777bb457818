using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELTERA.XSection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// XSection's other dialogs (one-piece members, wood members, trusses, the result list, the
    /// make-or-copy question) opened under xvfb on the wood model of tests/data/xsection (columns
    /// 1: 1-3 and 2: 2-4, girder 3: 3-4, truss 1), driven by a timer as a user would.
    /// </summary>
    public class OtherDialogTests
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "xsection");

        static DatFile Dat() => DatFileManager.ReadFile(Path.Combine(Data, "wood.dat"));

        static MR_inputFile Input() => MR_inputFileManager.ReadFile(Path.Combine(Data, "wood_M_input.dam"));

        /// <summary>
        /// Shows the dialog; each tick of a timer runs the next step on it (not while a step or a
        /// message box is still open), and cancels it if the steps leave it open. Returns the
        /// dialog's result and the messages shown.
        /// </summary>
        static (DialogResult result, string messages) Drive(Form form, params Action<XSDataGridView>[] steps)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            int next = 0;
            bool busy = false;
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                if (busy || !form.Visible) return;
                if (next >= steps.Length)
                {
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }
                busy = true;
                steps[next++](form.Controls.OfType<XSDataGridView>().FirstOrDefault());
                busy = false;
            };
            try
            {
                using (Dialogs.AnswerMessageBoxes())
                {
                    timer.Start();
                    DialogResult result = form.ShowDialog();
                    timer.Dispose();
                    return (result, output.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        static Action<XSDataGridView> Click(Form form, string button) => grid => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        static Action<XSDataGridView> Set(int row, int column, string value) => grid => grid.Rows[row].Cells[column].Value = value;

        /// <summary>
        /// Types into a cell and leaves it, as a user does (null: goes into the cell and out
        /// without typing); a read-only cell takes nothing.
        /// </summary>
        static Action<XSDataGridView> Type(int row, int column, string text) => grid =>
        {
            grid.CurrentCell = grid[column, row];
            if (grid.BeginEdit(true) && text != null) grid.EditingControl.Text = text;
            grid.EndEdit();
        };

        static MR_SingleElement Element(int no, string members, int? reference = null) => new MR_SingleElement
        {
            SingleElementNumber = no,
            部材番号list = members.Split(',').Select(x => x == "" ? (int?)null : int.Parse(x)).ToList(),
            ReferenceSettingNum = reference,
        };

        /// <summary>
        /// Members filled from the first slot, all in the .dat, none in two elements, each
        /// one's J end the next one's I end, the reference member one of the element's.
        /// </summary>
        [Theory]
        [InlineData("1,3", 3, "", "")]
        [InlineData("1,3,,", null, "2", "")]
        [InlineData("1,,3", null, "", "部材1から詰めて10本まで")]
        [InlineData("1,3,9", null, "", "解析データファイル(.dat)に無い部材番号です。: 9")]
        [InlineData("1,3", null, "3", "一本部材 No.2: 部材番号が重複しています。: 3")]
        [InlineData("1,2", null, "", "部材1のJ端と部材2のI端がつながっていません。")]
        [InlineData("1,3", 2, "", "設定参照部材はこの一本部材の部材番号から選んで下さい。: 2")]
        public void SingleElement_Rules(string members, int? reference, string second, string expected)
        {
            var elements = new List<MR_SingleElement> { Element(1, members, reference) };
            if (second != "") elements.Add(Element(2, second));
            string message;
            bool valid = SingleElementForm.CheckValidSingleElement(elements, Dat(), out message);
            Assert.Equal(expected == "", valid);
            if (expected == "") Assert.Equal("", message);
            else Assert.Contains(expected, message);
        }

        [Fact]
        public void SingleElementForm_EditRefuseOk()
        {
            MR_inputFile input = Input();
            var form = new SingleElementForm();
            form.SetFile(input, Dat());
            var (result, messages) = Drive(form,
                grid => { grid.Rows.Add(); },
                Set(0, 1, "1"), Set(0, 2, "2"),
                Click(form, "okButton"),
                Set(0, 2, "x"),
                Click(form, "okButton"),
                Set(0, 2, "3"), Set(0, 11, "3"),
                Click(form, "okButton"));
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains("message: 一本部材 No.1: 部材1のJ端と部材2のI端がつながっていません。", messages);
            Assert.Contains("整数ではありません。: x 1行目 部材2", messages);
            MR_SingleElement element = Assert.Single(form.MR_singleElementResults);
            Assert.Equal(1, element.SingleElementNumber);
            Assert.Equal(new int?[] { 1, 3, null, null, null, null, null, null, null, null }, element.部材番号list);
            Assert.Equal(3, element.ReferenceSettingNum);
            Assert.Empty(input.MR_SingleElements);      // the input keeps its list until the caller takes the result
        }

        /// <summary>
        /// A member number typed in fills the row from its section (WG1 of girder 3); a negative
        /// factor is refused; going into the member number and out unchanged keeps the row's
        /// edits; OK gives the row with the edit and the site from the combo box.
        /// </summary>
        [Fact]
        public void MemberForm_EditRefuseOk()
        {
            var form = new MemberForm(false);
            MR_inputFile input = Input();
            input.MR_Members_Wood.Add(new MR_Member_Wood { MemberNumber = 9 });     // a member the .dat no longer holds
            form.SetFile(Dat(), input);
            var (result, messages) = Drive(form,
                grid => { grid.Rows.Add(); grid.Rows[0].Cells[0].Value = "3"; },
                Set(0, 4, "-1"),
                Click(form, "okButton"),
                Type(0, 4, "1.2"), Set(0, 17, "屋根"),
                Type(0, 0, null),
                Click(form, "okButton"));
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains("message: データの入力に誤りがあります。正の値で入力して下さい。1行目 システム係数: -1", messages);
            MR_Member_Wood member = Assert.Single(form.MR_Members_Wood_Result);
            Assert.Equal(3, member.MemberNumber);
            Assert.Equal(1.2, member.SystemFactor);
            Assert.Equal(25, member.BurnMargin_X);      // from WG1
            Assert.Equal(1.9, member.ValidLateralBucklingLengthFactor_Y);
            Assert.Equal(SiteType.Roof, member.Site);
        }

        /// <summary>
        /// Read-only: every member of the .dat with its section's values, and only a close button.
        /// </summary>
        [Fact]
        public void MemberForm_ReadOnlyShowsEveryMember()
        {
            var form = new MemberForm(true);
            form.SetFile(Dat(), Input());
            int rows = 0;
            bool okVisible = true;
            var (result, _) = Drive(form,
                grid => { rows = grid.Rows.Count; okVisible = form.Controls.Find("okButton", true)[0].Visible; },
                Click(form, "cancelButton"));
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(3, rows);
            Assert.False(okVisible);
            Assert.Equal(new[] { 1, 2, 3 }, form.MR_Members_Wood_Result.Select(x => x.MemberNumber));
        }

        /// <summary>
        /// Typed as a user does: a stored truss the .dat no longer holds is left out, the truss
        /// number typed into the empty last row fills the row from its section (WB1), a zero
        /// factor and a number not in the .dat are refused, and the factor typed then stays when
        /// 部材番号 is entered and left unchanged.
        /// </summary>
        [Fact]
        public void TrussForm_EditRefuseOk()
        {
            var form = new TrussForm(false);
            MR_inputFile input = Input();
            input.MR_Trusses_Wood.Add(new MR_Truss_Wood { TrussNumber = 9 });
            form.SetFile(Dat(), input);
            Assert.NotNull(form.Icon);
            var (result, messages) = Drive(form,
                Type(0, 0, "1"),
                Type(0, 3, "0"),
                Click(form, "okButton"),
                Type(0, 0, "9"),
                Click(form, "okButton"),
                Type(0, 0, "1"),
                Type(0, 3, "0.8"),
                Type(0, 0, null),
                Click(form, "okButton"));
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains("システム係数: 0", messages);
            Assert.Contains("解析データファイル(.dat)に無い部材番号です。 1行目: 9", messages);
            MR_Truss_Wood truss = Assert.Single(form.MR_Trusses_Wood_Result);
            Assert.Equal(1, truss.TrussNumber);
            Assert.Equal(0.8, truss.SystemFactor);
        }

        /// <summary>
        /// The result list as read: rows of any length in a read-only grid as wide as the
        /// longest; a missing list (null) leaves it empty.
        /// </summary>
        [Fact]
        public void SectionCalcResultForm_ShowsTheList()
        {
            var lists = new[]
            {
                new List<List<string>> { new List<string> { "断面算定結果" }, new List<string> { "1", "C1", "0.52" } },
                null,
            };
            var shown = new List<string>();
            foreach (var list in lists)
            {
                var form = new SectionCalcResultForm();
                form.SetCsvDatas(list);
                Drive(form,
                    grid => shown.Add($"{grid.Rows.Count}x{grid.Columns.Count} {grid.ReadOnly} {(grid.Rows.Count > 0 ? grid.Rows[1].Cells[2].Value : "")}"),
                    Click(form, "closeButton"));
            }
            Assert.Equal(new[] { "2x3 True 0.52", "0x0 True " }, shown);
        }

        [Theory]
        [InlineData("makeButton", DialogResult.OK, MakeOrCopyMessageBoxResult.Make)]
        [InlineData("copyButton", DialogResult.OK, MakeOrCopyMessageBoxResult.Copy)]
        [InlineData("cancelButton", DialogResult.Cancel, MakeOrCopyMessageBoxResult.Cancel)]
        public void MakeOrCopyMessageBox_Choice(string button, DialogResult dialogResult, MakeOrCopyMessageBoxResult choice)
        {
            var box = new MakeOrCopyMessageBox();
            Assert.Equal(dialogResult, Drive(box, Click(box, button)).result);
            Assert.Equal(choice, box.MakeOrCopyMessageBoxResult);
        }
    }
}
