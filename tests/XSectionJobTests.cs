using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
        /// What PELTERA's readers need for the import beyond what XSection reads: all node fields,
        /// a blank field after each calculation case, a boundary, the frame components of the .plt.
        /// </summary>
        static readonly (string pattern, string replacement)[] ForImport =
        {
            (@"^(\d+,[-\d.]+,[-\d.]+,[-\d.]+),,,,,,,(?=\r?$)", "$1,0,0,0,0,,0,\"\""),
            (@"^(\d,(LONG|EQX),1,0)(?=\r?$)", "$1,"),
            (@"^(?=CALCULATION-CASE)", "BOUNDARY\n1,\"fixed\"\n1,1,1,1,1,1,1,0,0,0,,,\n2,1,1,1,1,1,1,0,0,0,,,\n"),
            (@"^(?=解析ケース,1)", "骨組部材数,3\nトラス部材数,1\n骨組要素応力表示成分\n1,Mz,Qy,N\n2,Mz,Qy,N\n3,Mz,Qy,M\n"),
        };

        /// <summary>
        /// The model's files in a fresh folder, ready for the import.
        /// </summary>
        static string Copy(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "xsjob_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Data, Path.GetFileNameWithoutExtension(name) + "*"))
            {
                string text = ForImport.Aggregate(File.ReadAllText(file, SJIS), (t, e) => Regex.Replace(t, e.pattern, e.replacement, RegexOptions.Multiline));
                File.WriteAllText(Path.Combine(dir, Path.GetFileName(file)), text, SJIS);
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
            Assert.Equal(ratio, PELTERA.Post.NrPost.GetInstance().MValues[PELTERA.eElementType.Member][0][3]);
        }
    }
}
