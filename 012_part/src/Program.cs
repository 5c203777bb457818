/*
 * Reads a property file and a load-case file named on the command line, parses each into WColumn
 * records, and hands both lists to RunUtils.getResults. Each property and load case is keyed by
 * the same triple of 部材番号, 断面位置 and 要素種別, and for each pair WColumn.main computes the output.
 * RunUtils.dumpResults then writes a ten-column identifying header plus the value-column names,
 * followed by each result formatted by WColumn.outputValues.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

public static class Program
{
  [EntryPoint]
  public static int main(string[] argv)
  {
    // Both paths are required; with fewer than two arguments, argv indexing throws
    // IndexOutOfRangeException before any file is read.
    var tpropertyFile = argv[0];
    var tloadcaseFile = argv[1];

    var properties = RunUtils.properties(FSharpFunc<string[], WColumn.tProperty>.FromConverter(WColumn.createtProperty), tpropertyFile);
    var loadCases = RunUtils.loadCases(FSharpFunc<string[], WColumn.tLoadCase>.FromConverter(WColumn.createtLoadCase), tloadcaseFile);

    // These ten header columns line up with the ten-element list built from each property and load
    // case below, so the two must change together.
    var header = "断面検定ケース,解析ケース,部材番号,部材種別,要素種別,断面ID,断面位置,荷重種別,許容応力度種別,方向";
    // The value-header lambda ignores its Unit argument and yields the 26 result names as one CSV
    // line.
    RunUtils.dumpResults(
      header,
      FSharpFunc<Unit, string>.FromConverter(_ =>  Utils.PrintArrayToCsv(
        new[] {
          "Cb", "Ck", "Cs", "Ey_y", "Kd",
          "Lk", "Lk'", "M",
          "N",  "Q",
          "fb", "fbL", "fc", "fs", "ft",
          "αb", "αc", "αcb", "αs", "αt", "αtb",
          "η", "λ",
          "σb", "σct", "τ"
        })),
      FSharpFunc<WColumn.tOutput, string>.FromConverter(output => WColumn.outputValues(output)),
        RunUtils.getResults(
          FSharpFunc<WColumn.tProperty, Tuple<FSharpOption<string>, FSharpOption<string>, FSharpOption<string>>>.FromConverter(
            p => Tuple.Create(p.部材番号, p.断面位置, p.要素種別)),
          FSharpFunc<WColumn.tLoadCase, Tuple<FSharpOption<string>, FSharpOption<string>, FSharpOption<string>>>.FromConverter(
            l => Tuple.Create(l.部材番号, l.断面位置, l.要素種別)),
          FSharpFunc<Tuple<WColumn.tProperty, WColumn.tLoadCase>, FSharpList<FSharpOption<string>>>.FromConverter(tupledArg => {
            // Cons order sets the column order: 断面検定ケース, 解析ケース, 部材番号 and so on down to 検定方向 under
            // 方向.
            var p = tupledArg.Item1;
            var l = tupledArg.Item2;
            // ファイルの共通項目を結合して返す
            return FSharpList<FSharpOption<string>>.Cons(l.断面検定ケース,
                 FSharpList<FSharpOption<string>>.Cons(l.解析ケース,
                    FSharpList<FSharpOption<string>>.Cons(p.部材番号,
                        FSharpList<FSharpOption<string>>.Cons(p.部材種別,
                            FSharpList<FSharpOption<string>>.Cons(p.要素種別,
                               FSharpList<FSharpOption<string>>.Cons(p.断面ID,
                                   FSharpList<FSharpOption<string>>.Cons(p.断面位置,
                                      FSharpList<FSharpOption<string>>.Cons(l.荷重種別,
                                           FSharpList<FSharpOption<string>>.Cons(l.許容応力度種別,
                                             FSharpList<FSharpOption<string>>.Cons(p.検定方向, FSharpList<FSharpOption<string>>.Empty))))))))));
          }),
          FSharpFunc<Tuple<WColumn.tProperty, WColumn.tLoadCase>, Tuple<WColumn.tOutput, FSharpList<string>>>.FromConverter(
            tupledArg => WColumn.main(tupledArg.Item1, tupledArg.Item2)),
          properties,
          loadCases
        ));

    // Exit code is 0 whenever dumping completes; any exception propagates instead.
    return 0;
  }
}
