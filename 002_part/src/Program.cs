/*
 * Reads two input paths from the command line, builds member property records and load case
 * records from them, runs the column calculation on property and load case pairs, and writes the
 * results with a header. SColumn supplies the record factories, the calculation and the formatting
 * of output values, while RunUtils handles reading, pairing and writing.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static class Program
{
    [EntryPoint]
    public static int main(string[] argv)
    {
        // Both arguments are required, because indexing an array with fewer than two entries
        // throws IndexOutOfRangeException before any work starts.
        string prop = argv[0];
        string load = argv[1];

        // Each record is built from a string array by the SColumn factory that is wrapped as an F#
        // function.
        SColumn.tProperty[] properties = RunUtils.properties(FSharpFunc<string[], SColumn.tProperty>.FromConverter(SColumn.createtProperty), prop);
        SColumn.tLoadCase[] loadCases = RunUtils.loadCases(FSharpFunc<string[], SColumn.tLoadCase>.FromConverter(SColumn.createtLoadCase), load);

        // The nine leading header names follow the same order as the list built from each pair,
        // where the load case supplies 解析ケース and 荷重種別, and the property supplies the rest, with
        // 検定方向 filling the 方向 column.
        RunUtils.dumpResults<SColumn.tOutput, FSharpList<string>>(
            "解析ケース,部材番号,部材種別,要素種別,断面ID,断面位置,荷重種別,断面形状,方向",
            FSharpFunc<Unit, string>.FromConverter(l => Utils.PrintArrayToCsv(new string[]{"C"
                ,"Iw"
                ,"J"
                ,"Lk"
                ,"M"
                ,"M'"
                ,"N"
                ,"Q"
                ,"Q'"
                ,"fb"
                ,"fb'"
                ,"fbL"
                ,"fbL'"
                ,"fbS"
                ,"fbS'"
                ,"fbν"
                ,"fc"
                ,"fcL"
                ,"fcS"
                ,"fs"
                ,"fsL"
                ,"fsS"
                ,"ft"
                ,"ftL"
                ,"ftS"
                ,"pλb"
                ,"strongFb"
                ,"Λ"
                ,"αb"
                ,"αc"
                ,"αcb"
                ,"αcbs"
                ,"αs"
                ,"λb"
                ,"ν"
                ,"σb"
                ,"σb'"
                ,"σc"
                ,"τ"
                ,"τ'"}))
            ,FSharpFunc<SColumn.tOutput, string>.FromConverter(output => SColumn.outputValues(output))
            , RunUtils.getResults(FSharpFunc<SColumn.tProperty, Tuple<FSharpOption<string>, FSharpOption<string>, FSharpOption<string>>>.FromConverter(p => Tuple.Create(p.部材番号, p.断面位置, p.要素種別))
                , FSharpFunc<SColumn.tLoadCase, Tuple<FSharpOption<string>, FSharpOption<string>, FSharpOption<string>>>.FromConverter(l => Tuple.Create(l.部材番号, l.断面位置, l.要素種別))
                , FSharpFunc<Tuple<SColumn.tProperty, SColumn.tLoadCase>, FSharpList<FSharpOption<string>>>.FromConverter(tuple => ListModule.OfArray(new FSharpOption<string>[]{tuple.Item2.解析ケース
                    ,tuple.Item1.部材番号
                    ,tuple.Item1.部材種別
                    ,tuple.Item1.要素種別
                    ,tuple.Item1.断面ID
                    ,tuple.Item1.断面位置
                    ,tuple.Item2.荷重種別
                    ,tuple.Item1.断面形状
                    ,tuple.Item1.検定方向}))
                , FSharpFunc<Tuple<SColumn.tProperty, SColumn.tLoadCase>, Tuple<SColumn.tOutput, FSharpList<string>>>.FromConverter(tuple => SColumn.main(tuple.Item1, tuple.Item2))
                , properties
                , loadCases)
            );

        // Returns 0 whenever no exception escapes.
        return 0;
    }
}
