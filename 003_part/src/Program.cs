/*
 * Reads a property file and a load-case file, named by the first two command-line arguments, into
 * arrays of W_frequency records. It hands them to RunUtils.getResults with two key functions, a
 * column extractor and the calculation. It then passes the results to RunUtils.dumpResults with a
 * header and a row formatter. Each nested class wraps one of these functions as an FSharpFunc so
 * the F# generic helpers can call it.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static class Program
{
  [EntryPoint]
  public static int main(string[] argv)
  {
    // With fewer than two arguments, the indexing here throws IndexOutOfRangeException before any
    // file is read.
    string propertyPath = argv[0];
    string loadCasePath = argv[1];
    W_frequency.tProperty[] properties = RunUtils.properties<W_frequency.tProperty>(new Program.PropertyFactory(), propertyPath);
    W_frequency.tLoadCase[] loadCases = RunUtils.loadCases<W_frequency.tLoadCase>(new Program.LoadCaseFactory(), loadCasePath);
    // The header string names 18 columns in the same order as the 18 values InputColumns builds,
    // so adding, removing or reordering a field means changing both together.
    RunUtils.dumpResults<W_frequency.tOutput, FSharpList<string>>("断面検定ケース,解析ケース,部材番号,部材種別,要素種別,断面記号,材料番号,荷重種別,検定方向,断面寸法上書き,低減係数考慮,低減係数_I,一本部材指定,一本部材番号,設定参照部材,B,D,振動数制限", new Program.OutputHeader(), new Program.OutputFormatter(), RunUtils.getResults<W_frequency.tProperty, FSharpOption<string>, W_frequency.tLoadCase, W_frequency.tOutput>(new Program.PropertyKey(), new Program.LoadCaseKey(), new Program.InputColumns(), new Program.Calculation(), properties, loadCases));
    // Returns 0 whenever no exception escapes the steps above.
    return 0;
  }

  [Serializable]
  internal class PropertyFactory : FSharpFunc<string[], W_frequency.tProperty>
  {
    internal PropertyFactory()
    {
    }

    public override W_frequency.tProperty Invoke(string[] values)
    {
      return W_frequency.createtProperty(values);
    }
  }

  [Serializable]
  internal class LoadCaseFactory : FSharpFunc<string[], W_frequency.tLoadCase>
  {
    internal LoadCaseFactory()
    {
    }

    public override W_frequency.tLoadCase Invoke(string[] values)
    {
      return W_frequency.createtLoadCase(values);
    }
  }

  [Serializable]
  internal class OutputHeader : FSharpFunc<Unit, string>
  {
    internal OutputHeader()
    {
    }

    public override string Invoke(Unit l)
    {
      // Nine fixed column names, written as one CSV line by Utils.PrintArrayToCsv.
      return Utils.PrintArrayToCsv(new string[9]{ "E", "F", "G", "I", "L", "QL", "QR", "T", "W" });
    }
  }

  [Serializable]
  internal class OutputFormatter : FSharpFunc<W_frequency.tOutput, string>
  {
    internal OutputFormatter()
    {
    }

    public override string Invoke(W_frequency.tOutput output)
    {
      return W_frequency.outputValues(output);
    }
  }

  [Serializable]
  internal class PropertyKey : FSharpFunc<W_frequency.tProperty, FSharpOption<string>>
  {
    internal PropertyKey()
    {
    }

    public override FSharpOption<string> Invoke(W_frequency.tProperty p)
    {
      // This key and LoadCaseKey both read 部材番号, so properties and load cases share one key field.
      return p.部材番号;
    }
  }

  [Serializable]
  internal class LoadCaseKey : FSharpFunc<W_frequency.tLoadCase, FSharpOption<string>>
  {
    internal LoadCaseKey()
    {
    }

    public override FSharpOption<string> Invoke(W_frequency.tLoadCase l)
    {
      return l.部材番号;
    }
  }

  [Serializable]
  internal class InputColumns : FSharpFunc<Tuple<W_frequency.tProperty, W_frequency.tLoadCase>, FSharpList<FSharpOption<string>>>
  {
    internal InputColumns()
    {
    }

    public override FSharpList<FSharpOption<string>> Invoke(Tuple<W_frequency.tProperty, W_frequency.tLoadCase> tupledArg)
    {
      W_frequency.tProperty property = tupledArg.Item1;
      W_frequency.tLoadCase loadCase = tupledArg.Item2;
      // The nested Cons calls build the list front to back, from 断面検定ケース to 振動数制限. Load-case and
      // property fields are interleaved to follow the header order in main.
      return FSharpList<FSharpOption<string>>.Cons(loadCase.断面検定ケース, FSharpList<FSharpOption<string>>.Cons(loadCase.解析ケース, FSharpList<FSharpOption<string>>.Cons(property.部材番号, FSharpList<FSharpOption<string>>.Cons(property.部材種別, FSharpList<FSharpOption<string>>.Cons(property.要素種別, FSharpList<FSharpOption<string>>.Cons(property.断面記号, FSharpList<FSharpOption<string>>.Cons(property.材料番号, FSharpList<FSharpOption<string>>.Cons(loadCase.荷重種別, FSharpList<FSharpOption<string>>.Cons(property.検定方向, FSharpList<FSharpOption<string>>.Cons(property.断面寸法上書き, FSharpList<FSharpOption<string>>.Cons(property.低減係数考慮, FSharpList<FSharpOption<string>>.Cons(property.低減係数_I, FSharpList<FSharpOption<string>>.Cons(property.一本部材指定, FSharpList<FSharpOption<string>>.Cons(property.一本部材番号, FSharpList<FSharpOption<string>>.Cons(property.設定参照部材, FSharpList<FSharpOption<string>>.Cons(property.B, FSharpList<FSharpOption<string>>.Cons(property.D, FSharpList<FSharpOption<string>>.Cons(loadCase.振動数制限, FSharpList<FSharpOption<string>>.Empty))))))))))))))))));
    }
  }

  [Serializable]
  internal class Calculation : FSharpFunc<Tuple<W_frequency.tProperty, W_frequency.tLoadCase>, Tuple<W_frequency.tOutput, FSharpList<string>>>
  {
    internal Calculation()
    {
    }

    public override Tuple<W_frequency.tOutput, FSharpList<string>> Invoke(Tuple<W_frequency.tProperty, W_frequency.tLoadCase> tupledArg)
    {
      W_frequency.tProperty property = tupledArg.Item1;
      W_frequency.tLoadCase loadCase = tupledArg.Item2;
      // The second tuple item is the FSharpList<string> that main passes as dumpResults' second
      // type argument.
      return W_frequency.main(property, loadCase);
    }
  }
}
