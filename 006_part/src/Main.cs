/*
 * Reads property rows and load-case rows from two CSV files and runs a two-step calculation for
 * every pairing of property and load case. Each step is an F# function from tOutput to an optional
 * tOutput, paired with a text label. main folds over the steps in list order, threading a
 * (tOutput, label log) state through them. FoldStep and ApplyStep together form the curried
 * folder: FoldStep receives the state, and ApplyStep applies one step to that state.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using static SColumn;

public static class Main
{
    public static void main(tProperty property, tLoadCase loadcase)
    {
        // CheckDirectionMoment comes first in the list, so OrthogonalDirectionMoment receives
        // whatever output the first step left behind.
        FSharpList<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>> source = FSharpList<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>>.Cons(new Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>(new CheckDirectionMoment(property, loadcase), "検定方向モーメントの計算"), FSharpList<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>>.Cons(new Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>(new OrthogonalDirectionMoment(property, loadcase), "検定直交方向モーメントの計算"), FSharpList<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>>.Empty));
        // The fold starts from a fresh SColumn.createOutput() and an empty log. The final state it
        // returns is not kept.
        ListModule.Fold<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>, Tuple<tOutput, FSharpList<string>>>(new FoldStep(), new Tuple<tOutput, FSharpList<string>>(SColumn.createOutput(), FSharpList<string>.Empty), source);
    }
    internal static void runLoadCases(tLoadCase[] loadCases, tProperty prop)
    {
        // A null array throws with the parameter name "array", not "loadCases".
        if (loadCases == null)
        {
            throw new ArgumentNullException("array");
        }
        // Load cases run in array order, and every one uses the same property.
        for (int index = 0; index < loadCases.Length; index++)
        {
            tLoadCase loadCase = loadCases[index];
            main(prop, loadCase);
        }
    }
    public static void mainParse(string propertyPath, string loadCasePath)
    {
        // Each CSV row becomes one tProperty, in file order.
        string[][] data = CsvParser.getData(CsvParser.parse(propertyPath));
        if (data == null)
        {
            throw new ArgumentNullException("array");
        }
        tProperty[] properties = new tProperty[data.Length];
        for (int index = 0; index < data.Length; index++)
        {
            properties[index] = createtProperty(data[index]);
        }
        // The data variable is reused here for the load-case file.
        data = CsvParser.getData(CsvParser.parse(loadCasePath));
        if (data == null)
        {
            throw new ArgumentNullException("array");
        }
        tLoadCase[] loadCases = new tLoadCase[data.Length];
        for (int index = 0; index < data.Length; index++)
        {
            loadCases[index] = createtLoadCase(data[index]);
        }
        // Every property runs every load case. For example, 3 properties and 4 load cases give 12
        // calls to main, each applying 2 steps.
        for (int index = 0; index < properties.Length; index++)
        {
            runLoadCases(loadCases, properties[index]);
        }
    }
    [Serializable]
    internal class CheckDirectionMoment : FSharpFunc<tOutput, FSharpOption<tOutput>>
    {
        public tProperty property;
        public tLoadCase loadcase;
        internal CheckDirectionMoment(tProperty property, tLoadCase loadcase)
        {
            this.property = property;
            this.loadcase = loadcase;
        }
        public override FSharpOption<tOutput> Invoke(tOutput output)
        {
            return M(property, loadcase, output);
        }
    }
    [Serializable]
    internal class OrthogonalDirectionMoment : FSharpFunc<tOutput, FSharpOption<tOutput>>
    {
        public tProperty property;
        public tLoadCase loadcase;
        internal OrthogonalDirectionMoment(tProperty property, tLoadCase loadcase)
        {
            this.property = property;
            this.loadcase = loadcase;
        }
        public override FSharpOption<tOutput> Invoke(tOutput output)
        {
            return js(property, loadcase, output);
        }
    }
    [Serializable]
    internal class ApplyStep : FSharpFunc<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>, Tuple<tOutput, FSharpList<string>>>
    {
        public tOutput output;
        public FSharpList<string> log;
        internal ApplyStep(tOutput output, FSharpList<string> log)
        {
            this.output = output;
            this.log = log;
        }
        public override Tuple<tOutput, FSharpList<string>> Invoke(Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string> tupledArg)
        {
            FSharpFunc<tOutput, FSharpOption<tOutput>> step = tupledArg.Item1;
            string label = tupledArg.Item2;
            FSharpOption<tOutput> stepResult = step.Invoke(output);
            Tuple<tOutput, FSharpList<string>> result;
            // A null FSharpOption is None, so the step is skipped and both the output and the log
            // carry over unchanged.
            if (stepResult == null)
            {
                result = new Tuple<tOutput, FSharpList<string>>(output, log);
            }
            else
            {
                // The label is prepended, so the log is newest first. If both steps succeed, the
                // log is [second label, first label].
                result = new Tuple<tOutput, FSharpList<string>>(stepResult.Value, FSharpList<string>.Cons(label, log));
            }
            return result;
        }
    }
    [Serializable]
    internal class FoldStep : FSharpFunc<Tuple<tOutput, FSharpList<string>>, FSharpFunc<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>, Tuple<tOutput, FSharpList<string>>>>
    {
        internal FoldStep()
        {
        }
        public override FSharpFunc<Tuple<FSharpFunc<tOutput, FSharpOption<tOutput>>, string>, Tuple<tOutput, FSharpList<string>>> Invoke(Tuple<tOutput, FSharpList<string>> tupledArg)
        {
            tOutput output = tupledArg.Item1;
            FSharpList<string> log = tupledArg.Item2;
            return new ApplyStep(output, log);
        }
    }
}
