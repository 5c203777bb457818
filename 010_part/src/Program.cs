/*
 * Reads a property CSV and a load-case CSV, whose paths come from the command line, and turns each
 * row into records with createtProperty and createtLoadCase. RunUtils.getResults gets each
 * record's 部材番号 as its key and runs W_flexure.main on each property and load-case pair.
 * dumpResults then writes the results under fixed input and output headers.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static W_flexure;

public static class Program
{
    /// <summary>
    /// mainメソッド
    /// </summary>
    [EntryPoint]
    public static int main(string[] argv)
    {
        // argv needs at least two entries; with fewer, this indexing throws
        // IndexOutOfRangeException before any file is read.
        var propertyPath = argv[0];
        var loadCasePath = argv[1];

        // 入力ファイルの読み込み
        var properties = RunUtils.properties(
            FSharpFunc<string[], tProperty>.FromConverter(v => createtProperty(v)), /* 入力csvファイルの値を受け取る関数 */
            propertyPath);
        // The 21 names in the input header below follow the order of the fields listed for each
        // pair: nine from the load case, then twelve from the property, where B and D are Width
        // and Depth.
        var loadCases = RunUtils.loadCases(
            FSharpFunc<string[], tLoadCase>.FromConverter(v => createtLoadCase(v)), /* 入力csvファイルの値を受け取る関数 */
            loadCasePath);

        // dumpResults実行
        RunUtils.dumpResults<tOutput, FSharpList<string>>(
            "断面検定ケース, 解析ケース, 荷重種別, 許容応力度種別, 部材番号, たわみ制限量, たわみ制限比_床用, たわみ制限比_屋根用, 変形増大係数, 断面記号, 材料番号, 検定方向, 断面定義方法, B, D, 断面低減係数_I, 断面低減係数を考慮するか, 部位, 一本部材指定, 一本部材番号, 設定参照部材", /* 出力先ヘッダ */
            FSharpFunc<Unit, string>.FromConverter(_ => Utils.PrintArrayToCsv(new string[]{"E", "I", "L", "ML", "MLR", "MO", "MR", "QLR", "W", "δ"})), /* 出力ヘッダ */
            FSharpFunc<tOutput, string>.FromConverter(output => outputValues(output)),  /* 出力値 */
            RunUtils.getResults<tProperty, FSharpOption<string>, tLoadCase, tOutput>(
                FSharpFunc<tProperty, FSharpOption<string>>.FromConverter(p => p.部材番号),
                FSharpFunc<tLoadCase, FSharpOption<string>>.FromConverter(l => l.部材番号),
                FSharpFunc<Tuple<tProperty, tLoadCase>, FSharpList<FSharpOption<string>>>.FromConverter(t => ListModule.OfArray(new FSharpOption<string>[]{t.Item2.断面検定ケース, t.Item2.解析ケース, t.Item2.荷重種別, t.Item2.許容応力度種別, t.Item2.部材番号, t.Item2.たわみ制限量, t.Item2.たわみ制限比_床用, t.Item2.たわみ制限比_屋根用, t.Item2.変形増大係数, t.Item1.断面記号, t.Item1.材料番号, t.Item1.検定方向, t.Item1.断面定義方法, t.Item1.Width, t.Item1.Depth, t.Item1.断面低減係数_I, t.Item1.断面低減係数を考慮するか, t.Item1.部位, t.Item1.一本部材指定, t.Item1.一本部材番号, t.Item1.設定参照部材})), // 出力ファイル見出し＋ケース数と同じ数のLine単位データ
                FSharpFunc<Tuple<tProperty, tLoadCase>, Tuple<tOutput, FSharpList<string>>>.FromConverter(t => W_flexure.main(t.Item1, t.Item2)), // 照査処理、エラーハンドリングしたもの
                properties, loadCases
            )
        );
        // Returns 0 whenever the run finishes, because the code sets no other exit value.
        return 0;
    }
}
