/*
 * Exercises the three settings dialogs in two ways, reading their models from the data folder
 * beside the test assembly. The static checks get a model and a StringBuilder, and a check passes
 * when the builder trims to an empty string. Each dialog is filled by SetFile and then shown
 * through Drive. Drive captures Console output and uses a WinForms timer to make the edits and
 * press OK while ShowDialog is still inside its modal loop. The test then reads the captured
 * messages and the dialog's result properties.
 */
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
    /// The three settings dialogs (SectionCalcSettingForm, MaterialSettingForm, SectionDataForm) on
    /// the models of tests/data/xsection (cases 1 and 2, material 1, sections WG1/WC1/WB1 of the
    /// wood model and G1/C1/B1 of the steel one): their static checks, and each dialog opened as
    /// XSectionMainInterface opens it, driven by a timer: a bad value is refused with its message
    /// and the dialog stays open, then the good value reaches the result on OK.
    /// </summary>
    public class SettingsDialogTests
    {
        /// <summary>
        /// Resolved against the test run's base directory, so the data/xsection folder must be
        /// copied next to the test binaries.
        /// </summary>
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "xsection");

        static DatFile Dat(string name) => DatFileManager.ReadFile(Path.Combine(Data, name));

        static MR_inputFile WoodInput() => MR_inputFileManager.ReadFile(Path.Combine(Data, "wood_M_input.dam"));

        [Theory]
        [InlineData(1, 2, null, "")]
        [InlineData(1, 3, null, "MR-CONTROL 計算ケース 3 は解析データファイル(.dat)の CALCULATION-CASE にありません。")]
        [InlineData(0, 2, null, "MR-CONTROL 長期の計算ケースが設定されていません。")]
        [InlineData(1, null, 2, "MR-CONTROL 計算ケースは前から詰めて設定して下さい。")]
        public void CheckMR_Control_RefusesCasesNotInTheDat(int case1, int? case2, int? case3, string expected)
        {
            var sb = new StringBuilder();
            // The builder collects messages and stays empty when the settings pass. Case 2 set to
            // null with case 3 set to 2 leaves a gap, which is refused even though case 2 exists
            // in the file.
            SectionCalcSettingForm.CheckMR_Control(Dat("steel.dat"), new MR_Control { Case1 = case1, Case2 = case2, Case3 = case3 }, sb);
            Assert.Equal(expected, sb.ToString().Trim());
        }

        [Theory]
        [InlineData(SteelType.SS400, "")]
        [InlineData(SteelType.共通, "MR-MATERIAL 梁フランジ鋼材種別が設定されていません。")]
        [InlineData(SteelType.Noset, "MR-MATERIAL 梁フランジ鋼材種別が設定されていません。")]
        public void CheckMR_Material_RefusesSteelTypesWithoutStrength(SteelType girderFlange, string expected)
        {
            // The material comes from a model read by this test, and only the girder flange steel
            // type is overwritten before the check.
            var material = Dat("steel.dat").M_Material;
            material.梁フランジ鋼材種別 = girderFlange;
            var sb = new StringBuilder();
            MaterialSettingForm.CheckMR_Material(material, sb);
            Assert.Equal(expected, sb.ToString().Trim());
        }

        [Theory]
        [InlineData("G1,C1", "")]
        [InlineData("", "MR-SECTION 断面算定する断面が設定されていません。")]
        [InlineData("G1,G1", "MR-SECTION 断面記号が重複しています。: G1")]
        [InlineData("G1,R1", "MR-SECTION 断面記号 R1 は解析データファイル(.dat)の SECTION にありません。")]
        public void CheckSection_MR_Section_Steel_RefusesEmptyDuplicateAndUnknown(string ids, string expected)
        {
            // RemoveEmptyEntries turns the "" case into an empty section list, which the check
            // refuses as no sections set.
            var sections = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => new StanModel_M_Section { 断面ID = id }).ToList();
            var sb = new StringBuilder();
            SectionDataForm.CheckSection_MR_Section_Steel(Dat("steel.dat"), sections, sb);
            Assert.Equal(expected, sb.ToString().Trim());
        }

        [Theory]
        [InlineData("WG1,WC1,WB1", "")]
        [InlineData("WG1,G1", "MR-SECTION-WOOD 断面記号 G1 は解析データファイル(.dat)の SECTION にありません。")]
        public void CheckSection_MR_Section_Wood_RefusesUnknown(string ids, string expected)
        {
            // Plain Split is used here, so every wood case holds at least one section symbol.
            var sections = ids.Split(',').Select(id => new MR_Section_Wood { 断面記号 = id }).ToList();
            var sb = new StringBuilder();
            SectionDataForm.CheckSection_MR_Section_Wood(Dat("wood.dat"), sections, sb);
            Assert.Equal(expected, sb.ToString().Trim());
        }

        /// <summary>
        /// Shows the dialog modally; a timer then runs badEdit and presses OK (the message box is
        /// answered and the dialog must stay open), then goodEdit and OK. Returns the dialog's
        /// result and the messages shown.
        /// </summary>
        static (DialogResult result, string messages) Drive<T>(T form, string gridName, Action<DataGridView> badEdit, Action<DataGridView> goodEdit) where T : Form
        {
            // The refusal messages are read from Console output written while the dialog runs, so
            // Console.Out is redirected for the whole modal run.
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            bool stayedOpen = false;
            int step = 0;
            // A WinForms timer ticks on the UI thread, so its handler runs inside the dialog's
            // modal message loop started by ShowDialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Stopping first keeps a tick from re-entering while PerformClick and any message
                // box it raises are still running; the timer restarts only after the click.
                timer.Stop();
                var open = Application.OpenForms.OfType<T>().SingleOrDefault();
                // With no open dialog of type T the timer is left stopped, which ends the driving
                // after the dialog has closed.
                if (open == null)
                {
                    return;
                }
                var grid = (DataGridView)open.Controls.Find(gridName, true).Single();
                var ok = (Button)open.Controls.Find("okButton", true).Single();
                // The first tick applies the bad edit. Reaching a second tick with the form still
                // open proves the refused OK did not close the dialog.
                if (step++ == 0)
                {
                    badEdit(grid);
                }
                else
                {
                    stayedOpen = true;
                    goodEdit(grid);
                }
                // After the good edit this click should close the dialog, so the next tick finds
                // no form and stops.
                ok.PerformClick();
                timer.Start();
            };
            DialogResult result;
            try
            {
                // Disposing the scope ends the automatic answering of message boxes even if
                // ShowDialog throws.
                using (Dialogs.AnswerMessageBoxes())
                {
                    timer.Start();
                    result = form.ShowDialog();
                    timer.Stop();
                }
            }
            finally
            {
                // Console.Out is restored in finally so later tests write to the real console.
                Console.SetOut(console);
            }
            // stayedOpen is false when the bad value closed the dialog or no second tick ran; the
            // result and captured output are shown on failure.
            Assert.True(stayedOpen, result + " " + output);
            return (result, output.ToString());
        }

        [Fact]
        public void SectionCalcSettingForm_RefusesACaseNotInTheDatAndReturnsTheEdit()
        {
            var form = new SectionCalcSettingForm();
            var input = WoodInput();
            form.SetFile(input, Dat("wood.dat"));
            // Row 1 of the case grid is the second case. Column 1 holds its case number, and 3 is
            // not a case in wood.dat.
            var (result, messages) = Drive(form, "dataGridView_Case",
                grid => grid.Rows[1].Cells[1].Value = "3",
                grid =>
                {
                    grid.Rows[1].Cells[1].Value = "1";
                    grid.Rows[1].Cells[5].Value = true;
                    // Row 15 of the control grid maps to FrequencyLimitValue, which is asserted as
                    // 10 below.
                    form.Controls.Find("dataGridView_Control", true).OfType<DataGridView>().Single().Rows[15].Cells[1].Value = "10";
                });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("message: 計算ケース 3 は解析データファイル(.dat)の CALCULATION-CASE にありません。 2行目", messages.Trim());
            // Both analysis cases end on case 1, so duplicate case numbers are accepted once the
            // number exists in the dat.
            Assert.Equal(new[] { 1, 1 }, form.MR_AnalysisCaseResult.Select(x => x.CalculationCaseNo));
            Assert.Equal(AnalysisCaseType.ShortXPlus, form.MR_AnalysisCaseResult[1].AnalysisCaseType);
            Assert.True(form.MR_AnalysisCaseResult_Wood[1].EnableFlexureVerification);
            Assert.Equal(SnowStressAdoption.採用する, form.MR_AnalysisCaseResult_Wood[1].SnowStressAdoption);
            Assert.Equal(10, form.MR_ControlResult_Wood.FrequencyLimitValue);
            Assert.Equal(250, form.MR_ControlResult_Wood.FlexureLimitRatio_Roof_Long);
            Assert.Equal(1, form.MR_ControlResult_Wood.IsConsiderLateralBuckling);
            // Cancel-safe: the held settings are not changed by the dialog itself.
            Assert.Equal(2, input.MR_AnalysisCases[1].CalculationCaseNo);
        }

        [Fact]
        public void MaterialSettingForm_RefusesANegativeStrengthAndReturnsTheEdit()
        {
            var form = new MaterialSettingForm();
            form.SetFile(WoodInput(), Dat("wood.dat"));
            var (result, messages) = Drive(form, "dataGridView_Wood",
                grid => grid.Rows[0].Cells[1].Value = "-1",
                grid => grid.Rows[0].Cells[1].Value = "20.5");
            Assert.Equal(DialogResult.OK, result);
            // The message names row 1 and the Fc column with the refused value, from the
            // positive-value rule.
            Assert.Equal("message: データの入力に誤りがあります。正の値で入力して下さい。1行目 Fc: -1", messages.Trim());
            var material = Assert.Single(form.MR_Material_Wood_Result);
            // Only Fc was edited to 20.5; material number, Ft, Fb, Fs and Eyy keep the values read
            // from the input.
            Assert.Equal((1, 20.5, 13.5, 22.2, 1.8, 0.0), (material.材料番号, material.Fc, material.Ft, material.Fb, material.Fs, material.Eyy));
        }

        [Fact]
        public void SectionDataForm_RefusesANonWoodTypeAndReturnsTheEdit()
        {
            var form = new SectionDataForm();
            var input = WoodInput();
            // Removing the third wood section (WB1) lets the test re-enter WB1 through a new grid
            // row.
            input.MR_Sections_Wood.RemoveAt(2);
            form.SetFile(Dat("wood.dat"), input);
            var (result, messages) = Drive(form, "dataGridView_Wood",
                grid =>
                {
                    // Member type 3 is outside the accepted range of 7 (beam) and 8 (column),
                    // which the message states.
                    grid.Rows[0].Cells[1].Value = "3";
                    // This site value becomes SiteType.Roof on the result, as asserted after OK.
                    grid.Rows[0].Cells[13].Value = "屋根";
                    // A section typed in a new row gets the defaults, burn margins from the control.
                    grid.Rows.Add();
                    grid.Rows[2].Cells[0].Value = "WB1";
                    grid.Rows[2].Cells[1].Value = "8";
                },
                grid => grid.Rows[0].Cells[1].Value = "7");
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("message: 範囲外の整数です。: 3 1行目 部材種別 (7:梁 8:柱)", messages.Trim());
            Assert.Equal(new[] { "WG1", "WC1", "WB1" }, form.M_Sections_Wood_Result.Select(x => x.断面記号));
            Assert.Equal(SiteType.Roof, form.M_Sections_Wood_Result[0].Site);
            var added = form.M_Sections_Wood_Result[2];
            // The added row was given only a symbol and type 8. The burn margin 25.0, reduce
            // factor 0.9 and Floor site are defaults the dialog fills in for a new row.
            Assert.Equal((CrossSectionElementType.W_Column, 25.0, 0.9, SiteType.Floor), (added.部材種別, added.BurnMargin_X, added.ReduceFactor_A, added.Site));
        }
    }
}
