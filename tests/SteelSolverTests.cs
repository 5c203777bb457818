extern alias sdesign;

using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The steel check (SColumn) as SDesignApp runs it, then its rules and branches.
/// </summary>
public class SteelSolverTests
{
    static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "steel");
    static readonly string PropertyFile = Path.Combine(Data, "property.csv");
    static readonly string LoadCaseFile = Path.Combine(Data, "loadcase.csv");

    [Fact]
    public void SDesignAppChecksGirderColumnAndTruss()
    {
        var console = Console.Out;
        var sw = new StringWriter();
        int code;
        try
        {
            Console.SetOut(sw);
            code = sdesign::Program.main(new[] { PropertyFile, LoadCaseFile });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(0, code);
        var lines = sw.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        // The header and every row hold the 9 keys and the 40 values that XSection reads back.
        Assert.Equal(5, lines.Length);
        Assert.All(lines, line => Assert.Equal(49, line.Split(',').Length));
        var header = lines[0].Split(',').ToList();
        Func<int, string, string> cell = (row, name) => lines[row].Split(',')[header.IndexOf(name)];
        Func<int, string, double> num = (row, name) => double.Parse(cell(row, name));

        // H-400x200x8x13 girder, SN400, Lb = 6000, C = 1, pλb = 0.6.
        Assert.Equal("1,1,S_Girder,MEMBER,G1,I_Node,L,H,X", string.Join(",", lines[1].Split(',').Take(9)));
        Assert.Equal(1.055, num(1, "λb"), 3);
        Assert.Equal(89.02, num(1, "fbL"), 2);
        Assert.Equal(84.03 / 89.02, num(1, "αb"), 3);
        Assert.Equal(16.71 / 90.45, num(1, "αs"), 3);
        // The weak-axis row (I) has no lateral buckling: fb = ft.
        Assert.Equal("", cell(2, "λb"));
        Assert.Equal(156.667, num(2, "fb"), 3);
        // Box column in compression, short term: σc = 800000/13824, fcS = 1.5·148.73.
        Assert.Equal(57.870 / 223.094, num(3, "αc"), 4);
        Assert.Equal(3500, num(3, "Lk"));
        // Truss in tension: no moments, so those cells are empty, while Lk stays a number.
        Assert.Equal(39.857 / 156.667, num(4, "αc"), 4);
        Assert.Equal("", cell(4, "M"));
        Assert.Equal("", cell(4, "αcb"));
        Assert.Equal(1900, num(4, "Lk"));
    }

    [Fact]
    public void MainParseRunsOverTheSameFiles()
    {
        sdesign::Main.mainParse(PropertyFile, LoadCaseFile);
    }

    // The girder row of the data file with the named cells replaced (index as in the file).
    static SColumn.tProperty Property(params object[] cells)
    {
        var values = ",1,S_Girder,MEMBER,G1,I_Node,X,H,400,200,8,13,16,8412,2992,1190000,168,5200,174000,45.4,235,235,0,6000,True,0,279650000,649191624900,358981.3,251374033.7,8412,1190000,45.4,174000,168".Split(',');
        for (int k = 0; k < cells.Length; k += 2)
        {
            values[(int)cells[k]] = cells[k + 1].ToString();
        }
        return SColumn.createtProperty(values);
    }

    static SColumn.tOutput Check(SColumn.tProperty property, string loadCase) =>
        SColumn.main(property, SColumn.createtLoadCase(("," + loadCase).Split(','))).Item1;

    [Theory]
    [InlineData(60, 126.806)]   // λ ≤ Λ (119.8)
    [InlineData(150, 41.514)]   // beyond Λ: 0.277F/(λ/Λ)²
    public void CompressionAllowableFollowsSlenderness(double λ, double fcL)
    {
        var output = Check(Property(25, λ), "1,L,1,MEMBER,I_Node,0,0,0,0,0,1,1,0.6,0.6");
        Assert.Equal(fcL, output.fcL.Value, 3);
        Assert.Equal(1.5 * fcL, output.fcS.Value, 2);
    }

    [Theory]
    [InlineData(841200, 100 / 126.806)]    // compression: σc/fc (λ = 60)
    [InlineData(-841200, 100 / 156.667)]   // tension: |σc|/ft
    public void AxialRatioByCompressionOrTension(double n, double αc)
    {
        var output = Check(Property(25, 60), $"1,L,1,MEMBER,I_Node,{n},0,0,0,0,1,1,0.6,0.6");
        Assert.Equal(αc, output.αc.Value, 4);
    }

    [Theory]
    [InlineData("True", 400000000, 0.5, 146.875)]     // λb ≤ pλb: F/ν
    [InlineData("True", 100000000, 1.0, 95.045)]      // pλb < λb ≤ eλb: linear reduction
    [InlineData("True", 25000000, 2.0, 27.074)]       // λb > eλb: strongFb = F/(2.17λb²)
    [InlineData("False", 100000000, double.NaN, 156.667)] // no lateral buckling: fbL = ftL
    public void BendingAllowableFollowsLateralBuckling(string reduce, double mePerC, double λb, double fbL)
    {
        var output = Check(Property(24, reduce, 26, 100000000, 29, mePerC), "1,L,1,MEMBER,I_Node,0,0,0,100000000,0,1,1,0.6,0.6");
        if (double.IsNaN(λb))
        {
            Assert.Null(output.λb);
        }
        else
        {
            Assert.Equal(λb, output.λb.Value, 6);
        }
        Assert.Equal(fbL, output.fbL.Value, 3);
        Assert.Equal(1.5 * fbL, output.fbS.Value, 3);
    }

    [Theory]
    [InlineData("L", 95.045, 156.667, 90.4515)]
    [InlineData("S", 142.568, 235, 135.677)]
    public void LongOrShortTermAllowables(string kind, double fb, double ft, double fs)
    {
        var output = Check(Property(26, 100000000, 29, 100000000), $"1,{kind},1,MEMBER,I_Node,0,0,0,0,0,1,1,0.6,0.6");
        Assert.Equal(fb, output.fb.Value, 3);
        Assert.Equal(ft, output.ft.Value, 3);
        Assert.Equal(ft, output.fb2.Value, 3);
        Assert.Equal(fs, output.fs.Value, 3);
    }

    [Theory]
    [InlineData("X", 1000, 2000, 3000, 4000, 1.0, 0.3)]
    [InlineData("Y", 2000, 1000, 4000, 3000, 2.0, 0.9)]
    public void DirectionPicksTheAxis(string direction, double q, double q2, double m, double m2, double c, double pλb)
    {
        var output = Check(Property(6, direction), "1,L,1,MEMBER,I_Node,0,1000,2000,3000,4000,1,2,0.3,0.9");
        Assert.Equal(new[] { q, q2, m, m2, c, pλb },
            new[] { output.Q.Value, output.Q2.Value, output.M.Value, output.M2.Value, output.C.Value, output.pλb.Value });
    }

    [Fact]
    public void UnknownDirectionThrows()
    {
        Assert.Throws<Exception>(() => Check(Property(6, "Z"), "1,L,1,MEMBER,I_Node,0,0,0,0,0,1,1,0.6,0.6"));
    }

    [Theory]
    [InlineData("PIPE", 50 / 156.667)]   // √(30² + 40²)
    [InlineData("BOX", 70 / 156.667)]    // 30 + 40
    public void PipesCombineTheTwoMoments(string shape, double ratio)
    {
        var output = Check(Property(7, shape, 15, 1000000, 18, 1000000, 24, "False"), "1,L,1,MEMBER,I_Node,0,0,0,30000000,40000000,1,1,0.6,0.6");
        Assert.Equal(ratio, output.αcb.Value, 4);
        Assert.Equal(ratio, output.αcbs.Value, 4);
    }

    [Fact]
    public void EmptyNumberLeavesItsCellsEmpty()
    {
        // Z is empty: σb and every ratio built on it stay empty, the rest is computed.
        var cells = SColumn.outputValues(Check(Property(15, ""), "1,L,1,MEMBER,I_Node,0,1000,0,1000,0,1,1,0.6,0.6")).Split(',');
        Assert.Equal(41, cells.Length);
        Assert.Equal(new[] { "", "", "", "" }, new[] { cells[1 + 35], cells[1 + 28], cells[1 + 30], cells[1 + 31] });
        Assert.Equal("0", cells[1 + 3]);
        Assert.NotEqual("", cells[1 + 32]);
    }
}
