using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PELTERA.XSection;
using Xunit;
using PltFile = PELTERA.Stan.PltFile;
using PLMFile = PELTERA.Stan.PLMFile;

namespace Tests
{
    /// <summary>
    /// XSection's files (tests/data/xsection: a steel portal of H columns C1 and an H girder G1 with
    /// joints and a rigid zone, a brace truss B1; a wood portal WC1/WG1 with a truss WB1; cases
    /// 1 long and 2 X+, kN and m), through the managers in the order XSectionMainInterface calls
    /// them, with the real solver exes under bin/.
    /// </summary>
    public class XSectionFileTests
    {
        static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "xsection");

        /// <summary>
        /// The model files copied into a fresh folder (the managers write beside them); the
        /// replacements put new text in place of old in the named file.
        /// </summary>
        static string Copy(string name, params (string file, string from, string to)[] edits)
        {
            string dir = Path.Combine(Path.GetTempPath(), "xsection_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Data))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            foreach (var edit in edits)
            {
                string path = Path.Combine(dir, edit.file);
                File.WriteAllText(path, File.ReadAllText(path, SJIS).Replace(edit.from, edit.to), SJIS);
            }
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Runs the action with every message box answered; returns what the boxes said.
        /// </summary>
        static string Messages(Action action)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                using (Dialogs.AnswerMessageBoxes())
                {
                    action();
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        static string[][] Rows(IEnumerable<string> lines) => lines.Select(l => l.Split(',').Select(c => c.Trim()).ToArray()).ToArray();

        static string[][] ReadRows(string path) => Rows(File.ReadAllLines(path, SJIS));

        static string Base(string path) => Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));

        /// <summary>
        /// The steel check as execXSectionSolver_Steel runs it: the .dam made from the .dat, the
        /// load-case and property CSVs, SDesignApp, its PS_OUT read back, the PLM and the LST.
        /// </summary>
        [Fact]
        public void Steel_FilesThroughSDesignApp()
        {
            string dat = Copy("steel.dat");
            string b = Base(dat);
            string messages = Messages(() =>
            {
                DatFile datFile = DatFileManager.ReadFile(dat);
                Assert.True(MR_inputFileManager.MakeMR_inputFile(dat, b + Common.M_INPUT_EXT));
                MR_inputFile input = MR_inputFileManager.ReadFile(b + Common.M_INPUT_EXT);
                PltFile plt = PltFileManager.ReadFile(b + Common.PLT_EXT);

                MR_loadcaseFileManager.WriteFile(b + Common.M_LOADCASE_EXT, MR_loadcaseFileManager.ConvertFile(datFile, input, plt));
                MR_propertyFile property = MR_propertyFileManager.ConvertFile(datFile, plt, input);
                MR_propertyFileManager.WriteFile(b + Common.M_PROPERTY_EXT, property);
                Assert.Equal(0, Util.ExecProcess(Common.XSECTION_SOLVEREXE, b + Common.M_PROPERTY_EXT, b + Common.M_LOADCASE_EXT, b + Common.M_PS_OUT_EXT));

                MR_PS_OUTFile psout = MR_PS_OUTFileManager.ReadFile(b + Common.M_PS_OUT_EXT);
                Assert.Equal(File.ReadAllLines(b + Common.M_PS_OUT_EXT).Length - 1, psout.Datas.Count);
                MR_PLMFileManager.WriteFile(b + Common.PLM_EXT, MR_PLMFileManager.ConvertFile(psout, input, datFile));
                Util.WriteCsv(b + Common.M_LST_EXT, MR_LSTFileManager.ConvertFile(psout, datFile, plt, input, dat, property).CsvDatas);
            });
            Assert.Equal("", messages);

            string[][] loadcase = ReadRows(b + Common.M_LOADCASE_EXT);
            Assert.Equal("!Name,解析ケース,荷重種別,部材番号,要素種別,断面位置,N,Qx,Qy,Mx,My,Cx,Cy,pλbx,pλby", string.Join(",", loadcase[0]));
            Assert.All(loadcase, r => Assert.Equal(15, r.Length));
            // kN and kN*m to N and N*mm; the long-term end moment moved to the rigid-zone end
            // (-80 kN*m - 60 kN * 0.15 m); the joint line gives the joint positions
            Assert.Contains(",1,L,3,MEMBER,I_Node,10000,60000,0,-89000000,0,1,0,0.3,0", File.ReadAllLines(b + Common.M_LOADCASE_EXT, SJIS));
            Assert.Contains(",2,S,3,MEMBER,J_Joint,5000,30000,0,-60000000,0,1,0,0.3,0", File.ReadAllLines(b + Common.M_LOADCASE_EXT, SJIS));
            Assert.Contains(",1,L,1,TRUSS,I_Node,20000,,,,,,,,", File.ReadAllLines(b + Common.M_LOADCASE_EXT, SJIS));

            string[][] property = ReadRows(b + Common.M_PROPERTY_EXT);
            Assert.Equal(new[] { "!Name", "部材番号", "部材種別", "要素種別", "断面ID", "断面位置", "検定方向", "断面形状", "H", "B" }, property[0].Take(10));
            Assert.All(property, r => Assert.Equal(35, r.Length));
            // 3 columns and the girder with its two joints (5 positions), 2 directions each
            Assert.Equal(2 + (3 + 3 + 5 + 3) * 2, property.Length);

            string[][] psout = ReadRows(b + Common.M_PS_OUT_EXT);
            Assert.Equal(MR_PS_OUTData.COLCOUNT, psout[0].Length);
            Assert.Equal(2 * 2 * (3 + 3 + 5 + 1), psout.Length - 1);          // each load row of the 2 cases in X and Y

            string[] plm = File.ReadAllLines(b + Common.PLM_EXT, SJIS);
            Assert.Equal(4, plm.Length);                                     // 3 members, then the truss
            Assert.StartsWith("    3,   1.1742,", plm[2]);
            Assert.Contains("鉄骨梁部材の断面算定", File.ReadAllText(b + Common.M_LST_EXT, SJIS));
        }

        /// <summary>
        /// A tension-only girder (G1 marked so in the .dat's M-SECTION) keeps no shear or moment
        /// at its ends, though the long-term ends are taken at the rigid zone and the horizontal
        /// ones at the nodes.
        /// </summary>
        [Fact]
        public void SteelLoadcase_TensionOnlyGirderKeepsNoMoment()
        {
            string dat = Copy("steel.dat", ("steel.dat", "G1,3,0,,,,,0,,,,0,,,,,0,,,1,1,0,,,,,,,,0,,,,,,,,,,,,,,,0,", "G1,3,0,,,,,0,,,,0,,,,,0,,,1,1,0,,,,,,,,0,,,,,,,,,,,,,,,1,"));
            string b = Base(dat);
            Assert.Equal("", Messages(() =>
            {
                Assert.True(MR_inputFileManager.MakeMR_inputFile(dat, b + Common.M_INPUT_EXT));
                MR_loadcaseFileManager.WriteFile(b + Common.M_LOADCASE_EXT, MR_loadcaseFileManager.ConvertFile(DatFileManager.ReadFile(dat), MR_inputFileManager.ReadFile(b + Common.M_INPUT_EXT), PltFileManager.ReadFile(b + Common.PLT_EXT)));
            }));
            string[][] girder = ReadRows(b + Common.M_LOADCASE_EXT).Where(r => r[3] == "3" && r[4] == "MEMBER").ToArray();
            Assert.Equal(2 * 5, girder.Length);
            Assert.All(girder, r => Assert.Equal(new[] { "0", "0", "0", "0" }, r.Skip(7).Take(4)));
        }

        /// <summary>
        /// The wood allowable-stress check (and the burn-margin one) as execAllowableStressVerification
        /// runs it: property and load-case CSVs, WColumnApp, its PS_OUT read back, the LST, the
        /// member list (read again by PELTERA.Stan as the import does) and the PLM.
        /// </summary>
        [Theory]
        [InlineData(false, 48)]
        [InlineData(true, 24)]
        public void Wood_FilesThroughWColumnApp(bool burn, int psoutRows)
        {
            string dat = Copy("wood.dat");
            string b = Base(dat);
            string memberLst = b + (burn ? Common.M_W_MemberLST_burn_EXT : Common.M_W_MemberLST_EXT);
            string messages = Messages(() =>
            {
                DatFile datFile = DatFileManager.ReadFile(dat);
                MR_inputFile input = MR_inputFileManager.ReadFile(b + Common.M_INPUT_EXT);
                PltFile plt = PltFileManager.ReadFile(b + Common.PLT_EXT);
                ErrorManager.Init();
                MR_W_propertyFile property = MR_W_propertyFileManager.ConvertFile(datFile, plt, input, burn);
                MR_W_propertyFileManager.WriteFile(b + Common.M_W_PROPERTY_EXT, property);
                Assert.False(ErrorManager.HasError());
                MR_W_loadcaseFileManager.WriteFile(b + Common.M_W_LOADCASE_EXT, MR_W_loadcaseFileManager.ConvertFile(datFile, input, plt, burn ? VerificationType.BurnMargin : VerificationType.AllowableStress));
                Assert.Equal(0, Util.ExecProcess(Common.W_XSECTION_SOLVEREXE, b + Common.M_W_PROPERTY_EXT, b + Common.M_W_LOADCASE_EXT, b + Common.M_W_PS_OUT_EXT));

                MR_PS_OUTFile_Wood psout = MR_PS_OUTFileManager_Wood.ReadFile(b + Common.M_W_PS_OUT_EXT);
                Assert.Equal(psoutRows, psout.Datas.Count);
                Util.WriteCsv(b + Common.M_W_LST_EXT, MR_W_LSTFileManager.ConvertFile(psout, datFile, plt, input, dat, property, burn).CsvDatas);
                MR_W_MenberLSTFileManager.WriteFile(memberLst, MR_W_MenberLSTFileManager.ConvertFile(psout));
                MR_PLMFileManager.WriteFile(b + Common.PLM_EXT, MR_W_PLMFileManager.ConvertFile(psout, input, datFile));
            });
            Assert.Equal("", messages);

            string[][] property = ReadRows(b + Common.M_W_PROPERTY_EXT);
            Assert.Equal(new[] { "!Name", "部材番号", "部材種別", "要素種別", "断面ID", "材料番号", "断面位置", "検定方向", "断面寸法上書き", "B", "H" }, property[0].Take(11));
            Assert.All(property, r => Assert.Equal(36, r.Length));
            // WC1 120x120 (m in the .dat); the burn check takes 25 mm off each side pair
            string[] column = property.First(r => r[1] == "1" && r[3] == "MEMBER");
            Assert.Equal(burn ? (95.0 * 95).ToString() : (120.0 * 120).ToString(), column[11]);

            string[][] loadcase = ReadRows(b + Common.M_W_LOADCASE_EXT);
            Assert.Equal("!Name,断面検定ケース,解析ケース,荷重種別,許容応力度種別,部材番号,要素種別,断面位置,N,Qx,Qy,Mx,My", string.Join(",", loadcase[0]));
            // case 1 is long without snow, case 2 short with snow; the burn check is short-term
            Assert.Equal(burn ? new[] { "S" } : new[] { "L", "SSN" }, loadcase.Skip(2).Select(r => r[4]).Distinct());
            // only the I-end section name is set on girder 3: its other positions keep theirs
            Assert.Equal(new[] { "I_Node", "Center", "J_Node", "I_Joint", "J_Joint" }, loadcase.Where(r => r[2] == "1" && r[5] == "3").Select(r => r[7]));

            string[][] psout = ReadRows(b + Common.M_W_PS_OUT_EXT);
            Assert.All(psout, r => Assert.Equal(MR_PS_OUTData_Wood.COLCOUNT, r.Length));

            var imported = PELTERA.Stan.MR_W_MenberLSTFileManager.ReadMR_W_MemberLSTFile(memberLst);
            Assert.Equal(burn ? 4 : 8, imported.MR_W_MemberLSTDataDic.Count);     // member/truss, section and case
            string[] plm = File.ReadAllLines(b + Common.PLM_EXT, SJIS);
            Assert.Equal(4, plm.Length);
            Assert.Contains(burn ? "木梁部材の断面算定" : "解析ケース定義", File.ReadAllText(b + Common.M_W_LST_EXT, SJIS));
        }

        /// <summary>
        /// The deflection and vibration checks as execFlexureVerification and
        /// execFrequencyVerification run them, on the girder: end-stress CSV, property CSV, the
        /// solver, its PS_OUT read back and the LST rows.
        /// </summary>
        [Theory]
        [InlineData(VerificationType.Flexure, "たわみ検定")]
        [InlineData(VerificationType.Frequency, "振動数検定")]
        public void Wood_FlexureAndFrequencyThroughTheirSolvers(VerificationType kind, string title)
        {
            string dat = Copy("wood.dat");
            string b = Base(dat);
            List<List<string>> lst = null;
            int rows = 0;
            string messages = Messages(() =>
            {
                DatFile datFile = DatFileManager.ReadFile(dat);
                MR_inputFile input = MR_inputFileManager.ReadFile(b + Common.M_INPUT_EXT);
                PltFile plt = PltFileManager.ReadFile(b + Common.PLT_EXT);
                bool flexure = kind == VerificationType.Flexure;
                File.WriteAllLines(b + "_edge.csv", MR_W_loadcase_edgeFileManager.ConvertFile(datFile, input, plt, kind).FileLines, SJIS);
                File.WriteAllLines(b + "_prop.csv", flexure ? MR_W_property_flexureFileManager.ConvertFile(datFile, plt, input).FileLines : MR_W_property_frequencyFileManager.ConvertFile(datFile, plt, input).FileLines, SJIS);
                Assert.Equal(0, Util.ExecProcess(flexure ? Common.W_FLEXURE_SOLVEREXE : Common.W_FREQUENCY_SOLVEREXE, b + "_prop.csv", b + "_edge.csv", b + "_out.csv"));
                if (flexure)
                {
                    MR_PS_OUT_flexureFile psout = MR_PS_OUT_flexureFileManager.ReadFile(b + "_out.csv");
                    rows = psout.Datas.Count;
                    Assert.Equal(-4000000 * 1.0, psout.Datas[0].ML);
                    lst = MR_W_LST_flexureFileManager.ConvertFile(input, psout);
                }
                else
                {
                    MR_PS_OUT_frequencyFile psout = MR_PS_OUT_frequencyFileManager.ReadFile(b + "_out.csv");
                    rows = psout.Datas.Count;
                    Assert.Equal(8, psout.Datas[0].FrequencyLimitValue);
                    lst = MR_W_LST_frequencyFileManager.ConvertFile(input, psout);
                }
            });
            Assert.Equal("", messages);
            Assert.Equal(2, rows);                    // girder 3, long case 1, X and Y
            Assert.All(ReadRows(b + "_out.csv").Skip(1), r => Assert.Equal(kind == VerificationType.Flexure ? MR_PS_OUT_flexureData.COLCOUNT : MR_PS_OUT_frequencyData.COLCOUNT, r.Length));
            Assert.Contains(lst, r => r.Count == 1 && r[0] == title);
            Assert.Contains(lst, r => r.Count > 3 && r[1] == "3" && r[2] == "WG1");
        }

        /// <summary>
        /// Every section of the .dat, with the rigid-zone keyword RIGID-ZONE.
        /// </summary>
        [Fact]
        public void DatReader_ReadsEverySection()
        {
            DatFile dat = null;
            Assert.Equal("", Messages(() => dat = DatFileManager.ReadFile(Copy("steel.dat"))));
            Assert.Equal(9.80665, dat.Control.GravityAccRatio);
            Assert.Equal(CalcType.検定, dat.M_Control.CalcType);
            Assert.Equal(2, dat.M_Control.Case2);
            Assert.Null(dat.M_Control.Case3);
            Assert.Equal(1.0, dat.M_Control.Prop39);                        // sixth M-CONTROL line
            Assert.Equal(4, dat.Nodes.Count);
            Assert.Equal(4.0, dat.Nodes[4].Z);
            Assert.Null(dat.Nodes[4].Temperature);
            Assert.Equal(79000000, dat.Materials[0].G);
            Assert.Equal(SteelType.SS400, dat.M_Material.柱ウェブ鋼材種別);
            Assert.Equal(new[] { "G1", "C1", "B1" }, dat.Sections.Select(x => x.断面ID));
            Assert.Equal(dat_SectionProportionType.H, dat.Sections[0].断面形状);
            Assert.Equal(new[] { CrossSectionElementType.S_Girder, CrossSectionElementType.S_Column, CrossSectionElementType.S_Column, CrossSectionElementType.RC梁 }, dat.M_Sections.Select(x => x.部材種別).ToArray());
            Assert.Equal(0.15, dat.RigidZones.Single().yi);
            Assert.Equal(1, dat.Members[2].RigidNo);
            Assert.Equal(1.0, dat.Members[2].M_JointJ);
            Assert.Equal("B1", dat.Trusses.Single().断面ID);
            Assert.Equal(new[] { "長期", "地震X+" }, dat.CalculationCases.Select(x => x.Name));
        }

        /// <summary>
        /// A data line that fails stops the read with null and a message naming its row and
        /// column; a bad temperature is read as none.
        /// </summary>
        [Theory]
        [InlineData("4,6,0,4,,0,,,,,", "4,6,0,4,x,0,,,,,", null)]
        [InlineData("4,6,0,4,,0,,,,,", "4x,6,0,4,,0,,,,,", "解析データファイル(.dat)読み込みエラー: 14行, 1列")]
        [InlineData("1,205000000,79000000,,,,SS400", "1,2.05e8,7.9e7", "解析データファイル(.dat)読み込みエラー: 20行, 4列")]
        [InlineData("1,0,1,1,20,0,1,1\r\n", "1,0,1,1,20,0,1,1\r\n1,1\r\n", "規定されていない動作です")]
        public void DatReader_BadLines(string from, string to, string message)
        {
            DatFile dat = null;
            string messages = Messages(() => dat = DatFileManager.ReadFile(Copy("steel.dat", ("steel.dat", from, to))));
            Assert.Equal(message == null, dat != null);
            Assert.Equal(message == null ? "" : "message: " + message, messages.Trim());
        }

        /// <summary>
        /// The .dam made from the .dat: M- commands become MR- ones, only steel girder and column
        /// sections stay, and it is written in 11.6's layout that reads back the same.
        /// </summary>
        [Fact]
        public void MakeMR_inputFile_FromTheDat()
        {
            string dat = Copy("steel.dat");
            string dam = Base(dat) + Common.M_INPUT_EXT;
            MR_inputFile input = null;
            Assert.Equal("", Messages(() =>
            {
                MR_inputFileManager.MakeMR_inputFile(dat, dam);
                input = MR_inputFileManager.ReadFile(dam);
            }));
            string[] lines = File.ReadAllLines(dam, SJIS);
            Assert.Equal(new[] { "VERSION", "STAN/3D-M, 11.6.0.0", "MR-CONTROL" }, lines.Take(3));
            Assert.True(input.MR_VersionNo == MR_inputFileManager.VERSION_116);
            Assert.Equal(new[] { "G1", "C1", "B1" }, input.MR_Sections.Select(x => x.断面ID));
            Assert.Equal(EdgeStressType.剛域端, input.MR_Control.長期荷重時端部応力採用位置);
            // the .dat's sixth M-CONTROL line has no flange widths (8 fields): they become 0
            Assert.Equal(0, input.MR_Control.S梁_ボルト本数判定用フランジ幅);
            Assert.Equal(1.0, input.MR_Control.S柱_Y軸回り用座屈長倍率);
        }

        /// <summary>
        /// An 11.5 .dam: single elements are numbered in order, a wood section's η becomes the
        /// reduction factors and its burn margin doubles, and the wood material has no Eyy; a line
        /// in the other version's layout stops the read.
        /// </summary>
        [Fact]
        public void MR_inputReader_Version115()
        {
            const string v115 = "VERSION\r\nSTAN/3D-M, 11.5.0.0\r\n"
                + "MR-ANALYSISCASE-WOOD\r\n1, 1\r\n"
                + "MR-SECTION-WOOD\r\nWG1, W_Girder, 寸法再定義, 150, 360, 0.2, 30\r\n"
                + "MR-MATERIAL-WOOD\r\n1, 17.7, 13.5, 22.2, 1.8\r\n"
                + "MR-SINGLEELEMENT\r\n1, 2, , , , , , , , \r\n3, , , , , , , , , \r\n";
            string dam = Copy("wood_M_input.dam");
            File.WriteAllText(dam, v115, SJIS);
            MR_inputFile input = null;
            Assert.Equal("", Messages(() => input = MR_inputFileManager.ReadFile(dam)));
            Assert.True(input.MR_VersionNo == MR_inputFileManager.VERSION_115);
            Assert.Equal(SnowStressAdoption.採用する, input.MR_AnalysisCases_Wood[0].SnowStressAdoption);
            MR_Section_Wood section = input.MR_Sections_Wood.Single();
            Assert.Equal(IsRewriteProportionType.寸法再定義, section.IsRewriteProportion);
            Assert.Equal(0.8, section.ReduceFactor_Z, 10);
            Assert.Equal(60, section.BurnMargin_Y);
            Assert.Equal(0, input.MR_Material_Wood.Single().Eyy);
            Assert.Equal(new[] { 1, 2 }, input.MR_SingleElements.Select(x => x.SingleElementNumber));
            Assert.Equal(new int?[] { 1, 2 }, input.MR_SingleElements[0].部材番号list.Take(2));

            // 11.6's 14-field wood section under an 11.5 header
            File.WriteAllText(dam, "VERSION\r\nSTAN/3D-M, 11.5.0.0\r\nMR-SECTION-WOOD\r\nWG1, W_Girder, 寸法再定義, 150, 360, 0, 1, 1, 1, 1, 1, 25, 25, Floor\r\n", SJIS);
            Assert.Equal("message: MR-SECTION-WOOD 規定外のデータです", Messages(() => input = MR_inputFileManager.ReadFile(dam)).Trim());
            Assert.Null(input);
        }

        /// <summary>
        /// A wood burn margin larger than the section leaves no section: the row is dropped and
        /// ErrorManager holds the error that the host shows and logs.
        /// </summary>
        [Fact]
        public void WoodProperty_BurnMarginEatingTheSection()
        {
            string dat = Copy("wood.dat", ("wood_M_input.dam", "WC1, W_Column, 応力解析時断面と同じ, 0, 0, 0, 1, 1, 1, 1, 1, 25, 25", "WC1, W_Column, 応力解析時断面と同じ, 0, 0, 0, 1, 1, 1, 1, 1, 25, 120"));
            string b = Base(dat);
            MR_W_propertyFile property = null;
            Assert.Equal("", Messages(() =>
            {
                ErrorManager.Init();
                property = MR_W_propertyFileManager.ConvertFile(DatFileManager.ReadFile(dat), PltFileManager.ReadFile(b + Common.PLT_EXT), MR_inputFileManager.ReadFile(b + Common.M_INPUT_EXT), true);
            }));
            Assert.DoesNotContain(property.Datas, x => x.断面記号 == "WC1");
            Assert.True(ErrorManager.HasError());
            Assert.Equal(12, ErrorManager.GetAllStr().Split('\n').Length);          // 2 columns x 3 positions x 2 directions
            Assert.EndsWith("エラーの一覧は" + Path.GetFileName(b + Common.LOG_EXT) + "を参照してください。", ErrorManager.GetTakeStr(20, Path.GetFileName(b + Common.LOG_EXT)));
        }

        /// <summary>
        /// The .plt reader keeps the frame joint lines with the member number in front (7 fields
        /// a joint), drops the second field of a normal line and stops at a bad number.
        /// </summary>
        [Fact]
        public void PltReader_JointLinesAndBadNumbers()
        {
            string dat = Copy("steel.dat");
            PltFile plt = PltFileManager.ReadFile(Base(dat) + Common.PLT_EXT);
            Assert.Equal(new[] { 16, 16, 16, 15 }, plt.Frames[1].Select(x => x.Count));
            Assert.Equal(new[] { 3, 1.0, 10, 50 }, plt.Frames[1][3].Take(4));
            Assert.Equal(100, plt.Frames[1][2][PltFileManager.INDX_MID_MZ]);
            Assert.Equal(new[] { 1, 50.0 }, plt.Trusses[2][0]);

            File.WriteAllText(Base(dat) + Common.PLT_EXT, File.ReadAllText(Base(dat) + Common.PLT_EXT, SJIS).Replace("1,50", "1,5o"), SJIS);
            Assert.Equal("message: 解析結果ファイル(.plt)読み込みエラー: 23行, 2列", Messages(() => plt = PltFileManager.ReadFile(Base(dat) + Common.PLT_EXT)).Trim());
            Assert.Null(plt);
        }

        /// <summary>
        /// A solver row with another column count stops the PS_OUT read with null; a bad value
        /// only skips its row.
        /// </summary>
        [Theory]
        [InlineData(",0.5\r\n", "データの個数が36ではありません。データが間違っています 行番号: 2 データの個数:37", 0)]
        [InlineData("\r\n", "", 1)]
        public void WoodPsOutReader_ColumnCount(string rowEnd, string message, int rows)
        {
            string path = Path.Combine(Path.GetDirectoryName(Copy("wood.dat")), "out.csv");
            string row = "1,1,3,W_Girder,MEMBER,WG1,I_Node,L,L,X," + string.Join(",", Enumerable.Repeat("0.5", 26));
            File.WriteAllText(path, "header\r\n" + row + rowEnd + row.Replace("I_Node", "Middle") + "\r\n", SJIS);
            MR_PS_OUTFile_Wood file = null;
            string messages = Messages(() => file = MR_PS_OUTFileManager_Wood.ReadFile(path));
            if (rows == 0)
            {
                Assert.Null(file);
                Assert.Equal("message: " + message, messages.Trim());
            }
            else
            {
                Assert.Equal(rows, file.Datas.Count);
                Assert.Equal(AllowableStressType.L, file.Datas[0].AllowableStress);
                Assert.Contains("3行目, 7列目", messages);                       // "Middle" is no position
            }
        }
    }
}
