extern alias wcolumn;
extern alias wflexure;
extern alias wfrequency;

using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

// The three wood solvers run through their Program.main on Shift-JIS CSVs under tests/data/wood/
// (written as 013 writes them), then the rules they rest on.
public class WoodSolverTests
{
    static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

    static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "wood", name);

    // Runs a solver's main and returns its output rows split into cells (header first).
    static string[][] Run(Func<string[], int> main, string property, string loadcase)
    {
        var saved = Console.Out;
        var sw = new StringWriter();
        Console.SetOut(sw);
        try { Assert.Equal(0, main(new[] { property, loadcase })); }
        finally { Console.SetOut(saved); }
        return sw.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(l => l.Split(',').Select(c => c.Trim()).ToArray()).ToArray();
    }

    static double Cell(string[][] rows, string[] row, string name) => double.Parse(row[Array.IndexOf(rows[0], name)]);

    [Fact]
    public void WColumn_checks_each_matching_pair()
    {
        var rows = Run(wcolumn::Program.main, Data("wcolumn_property.csv"), Data("wcolumn_loadcase.csv"));
        // 10 keys + 26 values; member 3 has no load case and the J_Node case no property.
        Assert.Equal(3, rows.Length);
        Assert.All(rows, r => Assert.Equal(36, r.Length));
        var g1 = rows[1];
        Assert.Equal(new[] { "1", "1", "1", "W_Girder", "MEMBER", "大梁G1", "I_Node", "L", "L", "X" }, g1.Take(10));
        double kd = 1.1 / 3, fbL = kd * 22.2, ck = Math.Sqrt(0.6 * 7000 / fbL);
        double cb = 1 - Math.Pow(10.9 / ck, 4) / 3, fb = kd * cb * 22.2;
        Assert.Equal(ck, Cell(rows, g1, "Ck"), 9);
        Assert.Equal(cb, Cell(rows, g1, "Cb"), 9);
        Assert.Equal(3000, Cell(rows, g1, "Lk'"));
        Assert.Equal(-5000.0 / 36000, Cell(rows, g1, "σct"), 9);
        Assert.Equal(6000000.0 / 1800000 / fb, Cell(rows, g1, "αb"), 9);
        Assert.Equal(5000.0 / 36000 / (kd * 13.5), Cell(rows, g1, "αt"), 9);
        Assert.Equal((1.3 - 0.01 * 34.64) * kd * 17.7, Cell(rows, g1, "fc"), 9);
        // Member 2's Fb "abc" does not parse: fbL, Ck, Cb, fb and the bending ratios stay empty,
        // the rest is still computed (direction Y takes My and Qy).
        var c1 = rows[2];
        Assert.Equal("柱C1", c1[5]);
        foreach (var name in new[] { "Cb", "Ck", "fb", "fbL", "αb", "αcb", "αtb" })
            Assert.Equal("", c1[Array.IndexOf(rows[0], name)]);
        Assert.Equal(900000.0 / 562500, Cell(rows, c1, "σb"), 9);
        Assert.Equal(9000.0 / 22500 / ((2.0 / 3) * (1.3 - 0.6928) * 17.7), Cell(rows, c1, "αc"), 9);
    }

    [Fact]
    public void W_flexure_checks_each_member_with_a_load_case()
    {
        var rows = Run(wflexure::Program.main, Data("wflexure_property.csv"), Data("wflexure_loadcase.csv"));
        // 21 keys + 10 values; the load case of member 9 has no property.
        Assert.Equal(3, rows.Length);
        Assert.All(rows, r => Assert.Equal(31, r.Length));
        var g1 = rows[1];
        Assert.Equal(new[] { "大梁G1", "1", "X", "0", "120", "300" }, g1.Skip(9).Take(6));
        double l = 6000, e = 7000, i = 270000000, w = (6000 + 6000) / l, mo = w * l * l / 8, mlr = -2000000 - 3000000;
        Assert.Equal(w, Cell(rows, g1, "W"), 9);
        Assert.Equal(mo, Cell(rows, g1, "MO"), 6);
        Assert.Equal(5 * mo * l * l / (48 * e * i) - mlr / (16 * e * i) * l * l, Cell(rows, g1, "δ"), 9);
        // Member 2's E "x" does not parse: E and δ stay empty, the moments are still computed.
        var b1 = rows[2];
        Assert.Equal("", b1[Array.IndexOf(rows[0], "E")]);
        Assert.Equal("", b1[Array.IndexOf(rows[0], "δ")]);
        Assert.Equal(-2000000, Cell(rows, b1, "MLR"));
    }

    [Fact]
    public void W_frequency_checks_each_member_with_a_load_case()
    {
        var rows = Run(wfrequency::Program.main, Data("wfrequency_property.csv"), Data("wfrequency_loadcase.csv"));
        // 18 keys + 9 values.
        Assert.Equal(3, rows.Length);
        Assert.All(rows, r => Assert.Equal(27, r.Length));
        var g1 = rows[1];
        Assert.Equal("大梁G1", g1[5]);
        double t = 2 * 6000.0 * 6000 / Math.PI * Math.Sqrt(2 / (7000 * 270000000.0 * 9.8));
        Assert.Equal(1000 / (9.8 * 0.000001 * 7000), Cell(rows, g1, "E"), 6);
        Assert.Equal(27000, Cell(rows, g1, "I"), 6);
        Assert.Equal(t, Cell(rows, g1, "T"), 9);
        Assert.Equal(1 / t, Cell(rows, g1, "F"), 9);
        // Member 2 checks in Y: the shears come from Qyi and Qyj.
        Assert.Equal(4000, Cell(rows, rows[2], "QL"));
        Assert.Equal((4000 + 4000) / 4000.0, Cell(rows, rows[2], "W"), 9);
    }

    [Fact]
    public void CsvParser_reads_the_files_as_ShiftJis()
    {
        var table = CsvParser.parse(Data("wcolumn_property.csv"));
        Assert.Equal("断面ID", table.columnDefs[3].Item1);
        Assert.Equal(new[] { "大梁G1", "柱C1", "大梁G1" }, CsvParser.getData(table).Select(r => r[4]));
    }

    // WColumn pairs property and load-case rows on (部材番号, 断面位置, 要素種別).
    [Theory]
    [InlineData("1", "MEMBER", "I_Node", 1)]
    [InlineData("4", "MEMBER", "I_Node", 0)]
    [InlineData("1", "TRUSS", "I_Node", 0)]
    [InlineData("1", "MEMBER", "Center", 0)]
    public void WColumn_pairs_on_member_position_and_element(string member, string element, string position, int pairs)
    {
        var loadcase = Path.GetTempFileName();
        try
        {
            File.WriteAllText(loadcase, "!Name,断面検定ケース,解析ケース,荷重種別,許容応力度種別,部材番号,要素種別,断面位置,N,Qx,Qy,Mx,My\r\n"
                + $",1,1,L,L,{member},{element},{position},-5000,8000,0,6000000,0\r\n", ShiftJis);
            var rows = Run(wcolumn::Program.main, Data("wcolumn_property.csv"), loadcase);
            Assert.Equal(pairs, rows.Length - 1);
        }
        finally { File.Delete(loadcase); }
    }

    // A pair whose key cells hold a None is dropped; the others are joined with commas.
    [Fact]
    public void Results_drop_a_pair_whose_position_has_a_None()
    {
        var id = FSharpFunc<string, string>.FromConverter(s => s);
        var results = RunUtils.getResults(id, id,
            FSharpFunc<Tuple<string, string>, FSharpList<FSharpOption<string>>>.FromConverter(t => ListModule.OfArray(new[] {
                FSharpOption<string>.Some(t.Item1), t.Item1 == "b" ? null : FSharpOption<string>.Some("x") })),
            FSharpFunc<Tuple<string, string>, Tuple<string, FSharpList<string>>>.FromConverter(t => Tuple.Create(t.Item1, FSharpList<string>.Empty)),
            new[] { "a", "b" }, new[] { "a", "b" });
        Assert.Equal(new[] { "a,x" }, results.Select(r => r.Item1));
    }

    // The load-duration factor by allowable-stress type; any other type throws.
    [Theory]
    [InlineData("L", 1.1 / 3)]
    [InlineData("LSN", 1.1 / 3 * 1.3)]
    [InlineData("S", 2.0 / 3)]
    [InlineData("SSN", 2.0 / 3 * 0.8)]
    [InlineData("s", double.NaN)]
    public void WColumn_Kd_by_allowable_stress_type(string kind, double expected)
    {
        var loadcase = WColumn.createtLoadCase(new[] { "", "1", "1", "L", kind, "1", "MEMBER", "I_Node", "0", "0", "0", "0", "0" });
        if (double.IsNaN(expected))
            Assert.Throws<Exception>(() => WColumn.Kd(null, loadcase, WColumn.createOutput()));
        else
            Assert.Equal(expected, WColumn.Kd(null, loadcase, WColumn.createOutput()).Value.Kd.Value, 12);
    }
}
