using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELTERA;
using PELTERA.Post;
using PELTERA.STAN_Print;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The grid-line and member-layout commands (OutputCommand_Cmd5-8) run as Host.exe runs them,
    /// on a copy of the hand-made portal (tests/data/axis: X1 X2, Y1, Z0 Z1 and layout.mem). The
    /// test answers EditAxisForm as a user would: it types into the grid and clicks OK or Cancel.
    /// </summary>
    public class AxisCommandTests
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "axis");

        static string CopyModel()
        {
            string dir = Path.Combine(Path.GetTempPath(), "axis_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string path in Directory.GetFiles(Data))
            {
                File.Copy(path, Path.Combine(dir, Path.GetFileName(path)));
            }
            return Path.Combine(dir, "model.dat");
        }

        /// <summary>
        /// Runs Host.exe's verb in-process; when EditAxisForm opens, edit runs on it and then OK
        /// (or Cancel) is clicked. Returns the exit code and what was printed.
        /// </summary>
        static (int code, string output) Host(Action<EditAxisForm, DataGridView> edit, bool ok, params string[] args)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                EditAxisForm form = Application.OpenForms.OfType<EditAxisForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                edit(form, (DataGridView)form.Controls.Find("dataGridView1", true)[0]);
                ((Button)form.Controls.Find(ok ? "buttonOK" : "buttonCancel", true)[0]).PerformClick();
            };
            try
            {
                using (Dialogs.AnswerMessageBoxes())
                {
                    timer.Start();
                    return (global::Host.Program.Main(args), output.ToString());
                }
            }
            finally
            {
                timer.Dispose();
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// Types text into a cell and leaves it, as the user does; false when the grid refuses it.
        /// </summary>
        static bool Type(DataGridView grid, string column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            if (grid.EndEdit()) return true;
            grid.CancelEdit();
            return false;
        }

        static void Click(EditAxisForm form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        static List<NrAxis> Axes(string verb)
        {
            NrPost post = NrPost.GetInstance();
            return verb == "axis-x" ? post.AxisXs : verb == "axis-y" ? post.AxisYs : post.AxisZs;
        }

        [Theory]
        [InlineData("axis-x", "AxisX", "X2")]
        [InlineData("axis-y", "AxisY", "Y1")]
        [InlineData("axis-z", "AxisZ", "Z1")]
        public void AxisCommand_SavesTheEditedGridLinesAndTheImportReadsThemBack(string verb, string section, string last)
        {
            string dat = CopyModel();
            string shown = null;
            var (code, output) = Host((form, grid) =>
            {
                shown = string.Join(" ", Enumerable.Range(0, grid.RowCount).Select(r => grid["Name", r].Value));
                int row = grid.RowCount - 1;
                Assert.True(Type(grid, "Name", row, " A" + last + " "));
                Assert.True(Type(grid, "Coord", row, "4500"));
                Assert.True(Type(grid, "PaperSize", row, "3"));
                Assert.True(Type(grid, "ConsiderRange", row, "1"));
            }, true, verb, dat);
            Assert.Equal(0, code);
            Assert.Contains("ok", output.Split('\n').Last(l => l.Contains("OutputCommand_")));
            Assert.EndsWith(last, shown);

            string axs = File.ReadAllText(Path.ChangeExtension(dat, ".axs"));
            Assert.Contains(section + ",", axs);
            Assert.Contains("\"A" + last + "\", 4500, ", axs);

            Assert.Equal(0, Host((f, g) => { }, false, "import", dat).code);
            NrAxis axis = Axes(verb).Last();
            Assert.Equal(new object[] { "A" + last, 4500.0, PaperSizeType.A3P, 1 }, new object[] { axis.Text, axis.Coord, axis.PaperSize, axis.ConsiderRange });
        }

        [Fact]
        public void Layout_SavesTheMemberFileWithTheModelsMembersOnlyAndTheImportReadsItBack()
        {
            string dat = CopyModel();
            string mem = Path.Combine(Path.GetDirectoryName(dat), "layout.mem");
            var (code, output) = Host((form, grid) =>
            {
                Click(form, "buttonAddRow");
                Assert.True(Type(grid, "Name", 0, "L1"));
                Assert.True(Type(grid, "FilePath", 0, mem));
                Assert.True(Type(grid, "Dir", 0, "2"));
                Assert.True(Type(grid, "PaperSize", 0, "1"));
            }, true, "layout", dat);
            Assert.Equal(0, code);
            Assert.Contains("OutputCommand_Cmd8 ok", output);
            // member 9 and wall 5 are not in the model: told once for the file, and dropped
            Assert.Contains("message: ファイル名=layout.mem", output);
            Assert.Contains("指定された部材番号9はSTAN骨組みデータには存在しません。", output);
            Assert.Contains("指定された部材番号5はSTAN壁エレメントデータには存在しません。", output);
            Assert.Contains("\"L1\", \"" + mem + "\", 2, 0, 0,1,0,1,1,1" + Environment.NewLine, File.ReadAllText(Path.ChangeExtension(dat, ".axs")));

            Assert.Equal(0, Host((f, g) => { }, false, "import", dat).code);
            NrMemFileData data = NrPost.GetInstance().memDatas.Single();
            Assert.Equal(new object[] { "L1", mem, eDirection.Z, PaperSizeType.A4P }, new object[] { data.Text, data.filePath, data.Dir, data.PaperSize });
            Assert.Equal(new[] { "Member 1", "Truss 1" }, data.MemDatas.Select(m => m.memType + " " + m.No));
        }

        /// <summary>
        /// The form's checks: a coordinate must be a number and a paper size one of the legend's
        /// codes. Under Mono a text coordinate fails the grid's own parse, before the form's
        /// check and without its message. Cancel leaves the axis file as it was.
        /// </summary>
        [Theory]
        [InlineData("Coord", "abc", false, "")]
        [InlineData("Coord", "1500.5", true, "")]
        [InlineData("PaperSize", "9", false, "入力された値9は表内にありません。")]
        [InlineData("PaperSize", "x", false, "")]
        [InlineData("PaperSize", "8", true, "")]
        [InlineData("ConsiderRange", "2", false, "0（範囲考慮しない）か1（範囲考慮する）を入力してください。")]
        public void EditAxisForm_RefusesWhatItsChecksRefuse(string column, string text, bool accepted, string message)
        {
            string dat = CopyModel();
            string before = File.ReadAllText(Path.ChangeExtension(dat, ".axs"));
            bool? typed = null;
            var (code, output) = Host((form, grid) => typed = Type(grid, column, 0, text), false, "axis-x", dat);
            Assert.Equal(0, code);
            Assert.Equal(accepted, typed);
            if (message != "")
            {
                Assert.Contains("message: ", output);
                Assert.Contains(message, output);
            }
            Assert.Equal(before, File.ReadAllText(Path.ChangeExtension(dat, ".axs")));
        }

        /// <summary>
        /// Without an axis file the import in the commands' mode goes on (print mode stops), so
        /// the grid lines can be given from scratch; a row added and left unnamed is saved with an
        /// empty name.
        /// </summary>
        [Fact]
        public void AxisCommand_WithoutAxisFile_WritesOneWithTheAddedRows()
        {
            string dat = CopyModel();
            File.Delete(Path.ChangeExtension(dat, ".axs"));
            var (code, output) = Host((form, grid) =>
            {
                Click(form, "buttonAddRow");
                Click(form, "buttonAddRow");
                var added = Enumerable.Range(0, grid.RowCount).Where(r => grid["Name", r].Value == null).ToList();
                Assert.Equal(2, added.Count);
                Assert.True(Type(grid, "Name", added[1], "Xn"));
            }, true, "axis-x", dat);
            Assert.Equal(0, code);
            Assert.Contains("OutputCommand_Cmd5 ok", output);

            Assert.Equal(0, Host((f, g) => { }, false, "import", dat).code);
            // the rows go after the current one, so where they land depends on what was shown
            var texts = NrPost.GetInstance().AxisXs.Select(a => a.Text).ToList();
            Assert.Contains("", texts);
            Assert.Contains("Xn", texts);
        }

        /// <summary>
        /// Every section AxisFileWriter writes reads back through AxisDataCreator as it was, the
        /// last record of each included; empty sections are left out and read back empty.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AxisFile_RoundTrip(bool full)
        {
            string dat = CopyModel();
            Manager manager = Manager.GetInstance();
            manager.StanDataFilePath = Path.ChangeExtension(dat, null);
            NrPost post = NrPost.GetInstance();
            Func<eDirection, int, string, NrAxis> axis = (dir, no, text) => new NrAxis { Dir = dir, No = no, Text = text, Coord = 1234.5, Span = 600, IsPrint = 1, PaperSize = PaperSizeType.A4Px2H, ConsiderRange = 1 };
            var mem = new NrMemFileData { Text = "壁面", filePath = "a.mem", Dir = eDirection.Y, Angle = 30, IsPrint = 1, PaperSize = PaperSizeType.A3Lx2H };
            mem.MemDatas.Add(new NrMemData(eElementType.Wall, 12));
            mem.MemDatas.Add(new NrMemData(eElementType.Member, 7));
            var street = new NrStreetPrint { streetType = AxisType.Y, streetName = "Y1", isPrint = 1 };
            post.AxisXs = full ? new List<NrAxis> { axis(eDirection.X, 1, "通り1"), axis(eDirection.X, 2, "X2") } : new List<NrAxis>();
            post.AxisYs = full ? new List<NrAxis> { axis(eDirection.Y, 1, "Y1") } : new List<NrAxis>();
            post.AxisZs = full ? new List<NrAxis> { axis(eDirection.Z, 1, "Z1") } : new List<NrAxis>();
            post.memDatas = full ? new List<NrMemFileData> { mem, mem } : new List<NrMemFileData>();
            post.PrintBasicDatas = full ? new Dictionary<int, NrBasicConfiguration> { { 3, new NrBasicConfiguration { numberDigit = 2, magnifyTest = 1.5 } } } : new Dictionary<int, NrBasicConfiguration>();
            post.StressTypes = full ? new List<string> { "N", "M" } : new List<string>();
            post.StressLoadCases = full ? new List<string> { "長期" } : new List<string>();
            post.StressStreets = full ? new List<NrStreetPrint> { street } : new List<NrStreetPrint>();
            post.TestTypes = full ? new List<string> { "Q" } : new List<string>();
            post.TestLoadCases = full ? new List<string> { "L", "S" } : new List<string>();
            post.TestStreets = full ? new List<NrStreetPrint> { street, street } : new List<NrStreetPrint>();
            post.FontSizeStress = 11;
            post.FontSizeTest = 8;
            Func<string> dump = () => string.Join("|",
                string.Join(";", post.AxisXs.Concat(post.AxisYs).Concat(post.AxisZs).Select(a => string.Join(",", a.Dir, a.No, a.Text, a.Coord, a.Span, a.IsPrint, a.PaperSize, a.ConsiderRange))),
                string.Join(";", post.memDatas.Select(m => string.Join(",", m.Text, m.filePath, m.Dir, m.Angle, m.IsPrint, m.PaperSize, string.Join(" ", m.MemDatas.Select(d => d.memType + "" + d.No))))),
                string.Join(";", post.PrintBasicDatas.Select(p => p.Key + "," + p.Value.numberDigit + "," + p.Value.magnifyTest)),
                string.Join(",", post.StressTypes), string.Join(",", post.StressLoadCases), string.Join(",", post.TestTypes), string.Join(",", post.TestLoadCases),
                string.Join(";", post.StressStreets.Concat(post.TestStreets).Select(s => s.streetType + s.streetName + s.isPrint)),
                post.FontSizeStress, post.FontSizeTest);
            string written = dump();

            Assert.True(new AxisFileWriter().SaveFile(manager));
            post.FontSizeStress = post.FontSizeTest = 0;
            post.AxisXs.Add(new NrAxis());
            Assert.True(new AxisDataCreator().ReadFile(Path.ChangeExtension(dat, ".axs")));
            Assert.Equal(written, dump());
        }
    }
}
