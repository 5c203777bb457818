using System;
using System.IO;
using System.Linq;
using System.Text;
using PELTERA;
using PELTERA.Post;
using PELTERA.Stan;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The import of the analysis model and results into NrPost (tests/data/import: a portal of
    /// three members and a brace, cases 1 長期 and 2 地震X+), run as the host runs it.
    /// </summary>
    public class ImportTests
    {
        static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "import");

        /// <summary>
        /// Runs Host.exe's verb in-process and returns its exit code and what it printed.
        /// </summary>
        static (int code, string output) Host(params string[] args)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                using (Dialogs.AnswerMessageBoxes())
                {
                    return (global::Host.Program.Main(args), output.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// A copy of the model in a fresh folder, without the files of the given endings and with
        /// the given texts replaced.
        /// </summary>
        static string CopyModel(string[] drop, params (string file, string from, string to)[] edits)
        {
            string dir = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string path in Directory.GetFiles(Data, "model*"))
            {
                string name = Path.GetFileName(path);
                if (drop.Contains(name.Substring("model".Length))) continue;
                string text = File.ReadAllText(path, SJIS);
                foreach (var edit in edits.Where(e => e.file == name && e.from != ""))
                {
                    text = text.Replace(edit.from, edit.to);
                }
                File.WriteAllText(Path.Combine(dir, name), text, SJIS);
            }
            return Path.Combine(dir, "model.dat");
        }

        [Fact]
        public void Import_FillsNrPostFromModelAndResults()
        {
            var (code, output) = Host("import", Path.Combine(Data, "model.dat"));
            Assert.Equal(0, code);
            Assert.Contains("import ok", output);

            NrPost post = NrPost.GetInstance();
            Assert.Equal(new[] { 2, 1, 2 }, new[] { post.AxisXs.Count, post.AxisYs.Count, post.AxisZs.Count });
            Assert.Equal(new[] { 3000.0, 0.0, 3000.0 }, post.Nodes[4]);
            Assert.Equal(new[] { 1, 2, 3 }, post.MemberDatas.Keys.OrderBy(k => k));
            Assert.Equal(new[] { 1, 4 }, post.TrussDatas[1]);
            Assert.Equal("長期", post.LoadCaseNames[1]);
            Assert.Equal("地震X+", post.LoadCaseNames[2]);
            // member 3, case 1: i-end N 0.3 (the j-end is stored with the i-end's sign), Mz and the centre
            Assert.Equal(new[] { 0.3, 0.3 }, post.MemberAxialStresses[1][3]);
            Assert.Equal(new[] { -3.2, 3.2, 4.1 }, post.MemberBendingMomentMzs[1][3]);
            Assert.Equal(new[] { -4.2 }, post.TrussStresses[2][1]);
            Assert.Equal(2.5, post.NodeDisplacements[2][3][0]);
            Assert.Equal(new[] { -2.8, 0, 1.5, 0, 0, 5.6 }, post.Reactions[2][2]);
            // the wood member list: αs, αcb, αtb of member 3 in case 2
            Assert.Equal(new[] { 0.19, 0.16, 0.15 }, post.SectionVerificationts[2][3]);
        }

        [Fact]
        public void Import_TestMode_FillsCheckRatiosOfMembersAndTrusses()
        {
            var (code, output) = Host("import", Path.Combine(Data, "model.dat"), "test");
            Assert.Equal(0, code);

            NrPost post = NrPost.GetInstance();
            Assert.Equal(new[] { "L", "SX", "SY", "S", "LS", "B_L", "B_SX", "B_SY", "B_S", "B_LS" }, post.LoadCaseNames.Values);
            // load case 0 is L; member 2 is "*", so only 1 and 3 have ratios
            Assert.Equal(new[] { 1, 3 }, post.MValues[eElementType.Member][0].Keys.OrderBy(k => k));
            Assert.Equal(0.31, post.MValues[eElementType.Member][0][1]);
            Assert.Equal(0.61, post.MValues[eElementType.Member][1][3]);
            // the fourth PLM row is the brace (members first, then trusses)
            Assert.Equal(0.27, post.MValues[eElementType.Truss][1][1]);
            Assert.Empty(post.MValues[eElementType.Wall]);
            // LS: the largest of long and both short; B_L: the _burn.PLM value
            Assert.Equal(0.33, post.QValues[eElementType.Member][4][3]);
            Assert.Equal(0.41, post.MValues[eElementType.Member][5][1]);
        }

        [Theory]
        [InlineData("missing plt", ".plt", "", "", "ファイルが存在しません。")]
        [InlineData("last case not the count", "", "解析ケース数,2", "解析ケース数,3", "SetNrResultPltFile")]
        [InlineData("missing axs in print mode", ".axs", "", "", "通り軸が未入力です。")]
        public void Import_EndsWithTheCodesMessage(string what, string drop, string from, string to, string message)
        {
            string dat = CopyModel(new[] { drop }, ("model.plt", from, to));
            var (code, output) = Host("import", dat);
            Assert.True(code == 1, what);
            Assert.Contains("message: ", output);
            Assert.Contains(message, output);
            Assert.Contains("import failed", output);
        }

        [Fact]
        public void DatReader_ReadsEachSection()
        {
            StanModel model = new StanDataFileReader_v11(new StanModel()).ReadFile(Path.Combine(Data, "model.dat"));
            Assert.Equal("portal", model.Title);
            Assert.Equal(9.8, model.Control.Prop5);
            Assert.Equal(4, model.Nodes.Count);
            Assert.Equal(2, model.Boundaries[0].NodeBoundaries.Count);
            Assert.Equal(new[] { "C1", "G1", "B1" }, model.Sections.Select(s => s.Name));
            Assert.Equal("C", model.Members[0].Iz);
            Assert.Equal("G1", model.Members[2].SectionName);
            Assert.Equal("B1", model.Trusses[0].SectionName);
            Assert.Equal(new[] { 2, 1 }, model.LoadDefinitions.Select(d => d.F_Nodes.Count));
            Assert.Equal(new[] { 1, 2 }, model.CalculationCases.Select(c => c.LoadCases.Count));
            Assert.Equal(2, model.CalculationCases[1].LoadCases[1].LoadNo);
        }

        /// <summary>
        /// A CALCULATION-CASE line with fewer than ten pairs must end with an empty field, or it
        /// is dropped with the reader's message; with ten pairs nothing follows. An M-SECTION
        /// flange thickness and radius may be decimals.
        /// </summary>
        [Theory]
        [InlineData("CALCULATION-CASE", "3,\"雪\",1,0,1,1.0,", 3, true)]
        [InlineData("CALCULATION-CASE", "3,\"雪\",1,0,1,1.0", 2, false)]
        [InlineData("CALCULATION-CASE", "3,\"雪\",1,0,1,1,2,1,1,1,2,1,1,1,2,1,1,1,2,1,1,1,2,1", 3, true)]
        [InlineData("M-SECTION", "\"H1\",1,0,,,,,0,,,,0,,,,,0,,,,,0,200,100,5.5,12.5,8,,,0,,,,,,,,,,,,,,,0,,,,,", 1, true)]
        public void DatReader_LineRules(string section, string line, int count, bool read)
        {
            string dat = CopyModel(new string[0], ("model.dat", "CALCULATION-CASE\r\n", section + "\r\n" + line + "\r\nCALCULATION-CASE\r\n"));
            StanModel model = null;
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            using (Dialogs.AnswerMessageBoxes())
            {
                model = new StanDataFileReader_v11(new StanModel()).ReadFile(dat);
            }
            Console.SetOut(console);
            int got = section == "M-SECTION" ? model.M_Sections.Count : model.CalculationCases.Count;
            Assert.Equal(count, got);
            Assert.Equal(!read, output.ToString().Contains("datファイル読み込みエラー"));
            if (section == "M-SECTION")
            {
                Assert.Equal(12.5, model.M_Sections[0].TfX);
            }
        }

        [Fact]
        public void PltReader_DropsTheSecondFrameFieldAndReadsMarkersAsZero()
        {
            PltFile plt = new PltFileReader(new PltFile()).ReadFile(Path.Combine(Data, "model.plt"));
            Assert.Equal(3, plt.MemberNum);
            Assert.Equal(1, plt.TrussNum);
            Assert.Equal(new[] { "Mz", "Qy", "M" }, plt.MemberComponents[3]);
            Assert.Equal(16, plt.Frames[1][0].Count);
            Assert.Equal(10.5, plt.Frames[1][0][1]);
            Assert.Equal(new[] { 1.0, 0 }, plt.Trusses[1][0]);      // 圧縮ゼロ
            Assert.Equal(0, plt.Reactions[2][0][3]);                // 浮き上り
        }

        [Fact]
        public void PlmReader_NullsRowsWithMarksAndMergesTheBurnFileByLine()
        {
            PLMFile plm = MR_PLMFileManager.ReadFile(Path.Combine(Data, "model.PLM"));
            Assert.Equal(4, plm.Datas.Count);
            Assert.Null(plm.Datas[1]);                                  // "*"
            Assert.Equal(0.52, plm.Datas[2].LongM);

            Assert.True(MR_PLMFileManager.Read_BurnFile(Path.Combine(Data, "model_burn.PLM"), ref plm));
            Assert.Equal(0.31, plm.Datas[0].LongM);
            Assert.Equal(0.41, plm.Datas[0].LongM_B);
            Assert.Equal(0.37, plm.Datas[3].ShortX_M_B);
            // the "#" row matches no read row, so a null is appended after them
            Assert.Equal(5, plm.Datas.Count);
            Assert.Null(plm.Datas[4]);
        }

        /// <summary>
        /// G is E / 15 rounded up to one digit, away from zero on either side.
        /// </summary>
        [Fact]
        public void CalcG_RoundsUpToOneDigit()
        {
            Assert.Equal(66.7, PELTERA.Stan.Convert.NrCalcUtility.Calc_G(1000, 0.3), 9);
            Assert.Equal(-1.3, PELTERA.Stan.Convert.NrCalcUtility.ToRoundUp(-1.21, 1), 9);
        }
    }
}
