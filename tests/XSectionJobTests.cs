using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELTERA.XSection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// XSectionMainInterface's jobs as the host calls them (Host.exe xsection, in-process) on the
    /// models of tests/data/xsection, the dialogs answered here.
    /// </summary>
    public class XSectionJobTests
    {
        static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "xsection");

        /// <summary>
        /// The model's files in a fresh folder (the jobs write beside them).
        /// </summary>
        static string Copy(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "xsjob_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Data, Path.GetFileNameWithoutExtension(name) + "*"))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            return Path.Combine(dir, name);
        }

        static string Base(string path) => Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));

        /// <summary>
        /// Runs Host.exe's verb in-process with the message boxes answered; each modal dialog of
        /// XSection's that opens is handed to the answer once. Returns the exit code and what
        /// was printed.
        /// </summary>
        static (int code, string output) Host(Action<Form> answer, params string[] args)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Namespace == "PELTERA.XSection").ToList())
                {
                    if (answered.Add(form))
                    {
                        answer(form);
                    }
                }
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

        static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        static void Click(Form form, string name) => All(form).OfType<Button>().Single(b => b.Name == name).PerformClick();

        /// <summary>
        /// The steel check (S) runs SDesignApp and writes the PLM and the steel list, the wood
        /// check (W, the .dam switching on allowable stress, burn margin, deflection and vibration)
        /// runs the three wood solvers and writes their lists, PLMs and member lists; the
        /// intermediate files are gone, and the import reads the result in test mode. The result
        /// dialog then shows the steel list (empty for wood).
        /// </summary>
        [Theory]
        [InlineData("steel.dat", "S", new[] { ".PLM", "_M_LST.csv" }, "    3,   1.1742,", true, 1.1742)]
        [InlineData("wood.dat", "W", new[] { ".PLM", "_burn.PLM", "_M_W_LST.csv", "_M_W_LST_burn.csv", "_M_W_flexure_LST.csv", "_M_W_frequency_LST.csv", "_M_W_MemberLST.csv", "_M_W_MemberLST_burn.csv" }, "    3,   0.8531,", false, 0.8531)]
        public void ExecXSectionSolver_WritesWhatTheImportReads(string model, string type, string[] results, string plmLine, bool steelList, double ratio)
        {
            string dat = Copy(model);
            string b = Base(dat);
            int shownRows = -1;
            var (code, output) = Host(f => { shownRows = All(f).OfType<DataGridView>().Single().Rows.Count; f.Close(); },
                "xsection", "ExecXSectionSolver+ShowSectionCalcResultForm", dat, type);
            Assert.Equal(0, code);
            Assert.Contains("ExecXSectionSolver True", output);
            Assert.Contains("message: 断面算定処理が完了しました。", output);
            Assert.Contains("ShowSectionCalcResultForm True", output);
            Assert.Equal(steelList, shownRows > 0);
            Assert.All(results, r => Assert.True(File.Exists(b + r), r));
            Assert.Contains(plmLine, File.ReadAllText(b + ".PLM"));
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(dat), "*_property*.csv").Concat(Directory.GetFiles(Path.GetDirectoryName(dat), "*PS_OUT*")));

            (code, output) = Host(f => { }, "import", dat, "test");
            Assert.True(code == 0, output);
            Assert.Contains("import ok", output);
            Assert.DoesNotContain("message:", output);                      // both readers take the shipped files as they are
            Assert.Equal(ratio, PELTERA.Post.NrPost.GetInstance().MValues[PELTERA.eElementType.Member][0][3]);
        }
        /// <summary>
        /// The burn member list goes with the other results: a run, then DeleteXSectionDataFile,
        /// leaves the model, its settings and the deflection and vibration lists.
        /// </summary>
        [Fact]
        public void DeleteXSectionDataFile_LeavesNoResultTheImportReads()
        {
            string dat = Copy("wood.dat");
            var (code, output) = Host(f => { }, "xsection", "ExecXSectionSolver+DeleteXSectionDataFile", dat, "W");
            Assert.True(code == 0, output);
            Assert.Contains("DeleteXSectionDataFile True", output);
            Assert.Equal(new[] { "wood.axs", "wood.dat", "wood.plt", "wood_M_W_flexure_LST.csv", "wood_M_W_frequency_LST.csv", "wood_M_input.dam" },
                Directory.GetFiles(Path.GetDirectoryName(dat)).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>
        /// Each settings dialog as the host opens it: the edits ("+" adds a row, "row,column=value")
        /// and OK put the result into the held settings, SaveMR_inputFile writes them, and
        /// ReloadDatFileAndMR_input reads them back (RenameSaveMR_inputFile writes them under the
        /// new name). The steel model has no settings file: the make-or-copy box makes it.
        /// </summary>
        [Theory]
        [InlineData("ShowSectionCalcSettingForm", "steel.dat", "dataGridView_Control", "15,1=10", "MR-CONTROL-WOOD", "0, 90, 90, 0, 0, 20, 300, 300, 300, 300, 300, 300, 0, 2, 1, 10")]
        [InlineData("ShowMaterialSettingForm", "wood.dat", "dataGridView_Wood", "0,1=20.5", "MR-MATERIAL-WOOD", "1, 20.5, 13.5, 22.2, 1.8, 0")]
        [InlineData("ShowSectionDataForm", "wood.dat", "dataGridView_Wood", "0,13=屋根", "MR-SECTION-WOOD", "WG1, W_Girder, 応力解析時断面と同じ, 0, 0, 0, 1, 1, 1, 1, 1, 25, 25, Roof")]
        [InlineData("ShowSingleElementForm", "wood.dat", "dataGridView1", "+;0,1=1;0,2=3", "MR-SINGLEELEMENT", "1, 1, 3, , ")]
        [InlineData("ShowMemberForm", "wood.dat", "dataGridView1", "+;0,0=3;0,4=1.2", "MR-MEMBER-WOOD", "3, 0, 1.2, 1, 1, 1, 1, 25, 25, ")]
        [InlineData("ShowTrussForm", "wood.dat", "dataGridView_Wood", "+;0,0=1;0,3=0.8", "MR-TRUSS-WOOD", "1, 0.8, 1, 1, 25, 25, 1, 1")]
        public void Dialogs_EditReachesTheSavedSettings(string method, string model, string grid, string edits, string command, string line)
        {
            string dat = Copy(model);
            var (code, output) = Host(form =>
            {
                if (form is MakeOrCopyMessageBox)
                {
                    Click(form, "makeButton");
                    return;
                }
                var view = (DataGridView)form.Controls.Find(grid, true).Single();
                foreach (string edit in edits.Split(';'))
                {
                    if (edit == "+")
                    {
                        view.Rows.Add();
                        continue;
                    }
                    string[] cell = edit.Split(',', '=');
                    view.Rows[int.Parse(cell[0])].Cells[int.Parse(cell[1])].Value = cell[2];
                }
                Click(form, "okButton");
            }, "xsection", method + "+SaveMR_inputFile", dat);
            Assert.True(code == 0, output);
            Assert.Equal(method + " True\nSaveMR_inputFile done", output.Trim().Replace("\r", ""));

            string copy = Path.Combine(Path.GetDirectoryName(dat), "copy.dat");
            (code, output) = Host(f => { }, "xsection", "ReloadDatFileAndMR_input+RenameSaveMR_inputFile", dat, copy);
            Assert.True(code == 0, output);
            foreach (string dam in new[] { Base(dat), Base(copy) }.Select(b => b + Common.M_INPUT_EXT))
            {
                var lines = File.ReadAllLines(dam, SJIS).SkipWhile(l => l != command).Skip(1).TakeWhile(l => !l.StartsWith("MR-")).Select(l => l.Trim());
                Assert.Contains(lines, l => l.StartsWith(line));
            }
        }
        /// <summary>
        /// Where the jobs stop: a missing .plt or .dat, the make-or-copy box cancelled; with no
        /// settings file, reloading holds none and saving writes none.
        /// </summary>
        [Theory]
        [InlineData("ExecXSectionSolver", "steel.dat", "S", ".plt", "ExecXSectionSolver False", "解析結果ファイル(.plt)がありません。応力解析を行って下さい。", true)]
        [InlineData("ExecXSectionSolver", "wood.dat", "W", ".dat", "ExecXSectionSolver False", "datファイルが存在しません。ファイルの保存を行って下さい。", true)]
        [InlineData("ShowSectionCalcSettingForm", "steel.dat", null, "", "ShowSectionCalcSettingForm False", null, false)]
        [InlineData("ReloadDatFileAndMR_input+SaveMR_inputFile", "steel.dat", null, "", "ReloadDatFileAndMR_input True", null, false)]
        public void Jobs_StopOrSkip(string methods, string model, string argument, string drop, string result, string message, bool dam)
        {
            string dat = Copy(model);
            File.Delete(Base(dat) + drop);
            var (code, output) = Host(form => Click(form, "cancelButton"), "xsection", methods, dat, argument);
            Assert.Contains(result, output);
            if (message != null)
            {
                Assert.Contains("message: " + message, output);
            }
            Assert.Equal(dam, File.Exists(Base(dat) + Common.M_INPUT_EXT));
        }
    }
}
