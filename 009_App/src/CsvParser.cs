/*
 * Reads a comma-separated file into a CsvTable that holds its classified rows and its named, typed
 * columns. parse splits the text into lines, and LineClassifier turns each line into a Header,
 * Type, Data or Skip row, dropping blank ones. getColumnDefs then combines the first Header row
 * with all Type rows into (name, columnType) pairs. ClassifyColumn picks each column's type from
 * its merged Type text using three regexes from App.ValidationPatterns. getData and tryFind later
 * read only the Data rows back out of a table, in file order.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class CsvParser
{
    /// <summary>
    /// Each of these three properties fetches its pattern from App.ValidationPatterns on every
    /// read. ClassifyColumn reads a group named "value" from rFloat and rVariant matches.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.Text.RegularExpressions.Regex rFloat
    {
        get
        {
            return global::App.ValidationPatterns.ParenthesizedValuePattern;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.Text.RegularExpressions.Regex rInt
    {
        get
        {
            return global::App.ValidationPatterns.HashMarkerPattern;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.Text.RegularExpressions.Regex rVariant
    {
        get
        {
            return global::App.ValidationPatterns.UpperCaseFlagsPattern;
        }
    }

    /// <summary>
    /// Splits on every comma and trims leading and trailing whitespace from each cell. For example,
    /// " ,a , b" gives ["", "a", "b"], and an empty line gives [""], so the result is never empty.
    /// </summary>
    public static string[] splitAndTrim(string line)
    {
        string[] local0 = line.Split(',');
        if (local0 == null)
            throw new global::System.ArgumentNullException("array");
        else
        {
            int num1 = (int) ((uint) local0.Length);
            string[] local1 = new string[num1];
            int num3 = 0;
            num1 = ((int) num1) - 1;
            if (num1 >= num3)
            {
                do
                {
                    // Each cell is copied trimmed into a new array of the same length, so cell
                    // positions are kept.
                    local1[num3] = ((string) local0[num3]).Trim();
                    num3 = num3 + 1;
                }
                while (num3 != num1 + 1);
            }
        
            return local1;
        }
    }

    /// <summary>
    /// Decides one column's type from its merged Type text. All three regexes run first, and the
    /// first success in the order Variant, Float, Int wins. Text that matches none of them,
    /// including "", becomes String.
    /// </summary>
    internal static global::CsvParser.columnType ClassifyColumn(string s)
    {
        global::System.Text.RegularExpressions.Match local12 = global::CsvParser.rVariant.Match(s);
        global::System.Text.RegularExpressions.Match local23 = global::CsvParser.rFloat.Match(s);
        global::System.Text.RegularExpressions.Match local34 = global::CsvParser.rInt.Match(s);
        if (((global::System.Text.RegularExpressions.Group) local12).Success)
        {
            string local4 = ((global::System.Text.RegularExpressions.Capture) local12.Groups["value"]).Value;
            // Empty entries are removed before trimming, so "A| |B" becomes ["A", " ", "B"] and
            // then ["A", "", "B"]: the blank entry survives as "".
            string[] local41 = local4.Split(new char[] { '|' }, global::System.StringSplitOptions.RemoveEmptyEntries);
            if (local41 == null)
                throw new global::System.ArgumentNullException("array");
            else
            {
                int num4 = (int) ((uint) local41.Length);
                string[] local411 = new string[num4];
                int num6 = 0;
                num4 = ((int) num4) - 1;
                if (num4 >= num6)
                {
                    do
                    {
                        local411[num6] = ((string) local41[num6]).Trim();
                        num6 = num6 + 1;
                    }
                    while (num6 != num4 + 1);
                }
            
                return global::CsvParser.columnType.NewVariant(local411);
            }
        }
        else
        {
            // The Float payload is the captured text as it stands.
            if (((global::System.Text.RegularExpressions.Group) local23).Success)
                return global::CsvParser.columnType.NewFloat(((global::System.Text.RegularExpressions.Capture) local23.Groups["value"]).Value);
            if (((global::System.Text.RegularExpressions.Group) local34).Success)
                return (global::CsvParser.columnType) global::CsvParser.columnType.Int;
            return (global::CsvParser.columnType) global::CsvParser.columnType.String;
        }
    }

    /// <summary>
    /// Builds the column list from the first Header row and all Type rows; any later Header rows
    /// are ignored. At least one Header row is needed, because with none, indexing local0[0] throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static global::System.Tuple<string, global::CsvParser.columnType>[] getColumnDefs(global::CsvParser.rowType[] rows)
    {
        string[][] local0 = global::Microsoft.FSharp.Collections.ArrayModule.Choose<global::CsvParser.rowType, string[]>((global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>) new global::CsvParser.HeaderRowSelector(), rows);
        string[][] local00 = global::Microsoft.FSharp.Collections.ArrayModule.Choose<global::CsvParser.rowType, string[]>((global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>) new global::CsvParser.TypeRowSelector(), rows);
        string[] firstHeader = local0[0];
        int num7 = (int) ((uint) firstHeader.Length);
        global::CsvParser.columnType[] local7;
        // Starts with one "" per header cell and appends each Type row cell by cell, in file
        // order. For example, header ["!Name","a","b"] with Type rows ["!Type","x","y"] and
        // ["!Type","z"] merges to ["!Type!Type","xz","y"]. Without any Type rows every column text
        // stays "".
        string[] local71 = global::Microsoft.FSharp.Collections.ArrayModule.Fold<string[], string[]>((global::Microsoft.FSharp.Core.FSharpFunc<string[], global::Microsoft.FSharp.Core.FSharpFunc<string[], string[]>>) new global::CsvParser.RowMerger(), global::Microsoft.FSharp.Collections.ArrayModule.Create<string>(num7, ""), (string[][]) local00);
        if (local71 == null)
            throw new global::System.ArgumentNullException("array");
        else
        {
            int num8 = (int) ((uint) local71.Length);
            global::CsvParser.columnType[] local8 = new global::CsvParser.columnType[num8];
            int num10 = 0;
            num8 = ((int) num8) - 1;
            if (num8 >= num10)
            {
                do
                {
                    // Each merged text is classified on its own, with no reference to the other
                    // columns.
                    local8[num10] = global::CsvParser.ClassifyColumn(local71[num10]);
                    num10 = num10 + 1;
                }
                while (num10 != num8 + 1);
            }
        
            local7 = local8;
            // Map2 pairs names with types, and both arrays have the header's length. GetSubArray
            // then skips index 0, the "!Name" marker cell, and keeps num7 - 1 columns. In the
            // example this gives [("a", type of "xz"), ("b", type of "y")], and a header holding
            // only "!Name" yields an empty array.
            return global::Microsoft.FSharp.Collections.ArrayModule.GetSubArray<global::System.Tuple<string, global::CsvParser.columnType>>((global::System.Tuple<string, global::CsvParser.columnType>[]) global::Microsoft.FSharp.Collections.ArrayModule.Map2<string, global::CsvParser.columnType, global::System.Tuple<string, global::CsvParser.columnType>>((global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.columnType, global::System.Tuple<string, global::CsvParser.columnType>>>) new global::CsvParser.ColumnDefPairer(), firstHeader, local7), 1, num7 - 1);
        }
    }

    /// <summary>
    /// Reads the whole file, classifies its lines, builds the columns and returns the table. The
    /// rows keep file order and include the Header, Type and Skip rows.
    /// </summary>
    public static global::CsvParser.CsvTable parse(string path)
    {
        // The files are written in Shift-JIS by the section tool, so they are read in it too.
        global::System.IO.StreamReader sr = new global::System.IO.StreamReader(path, global::System.Text.Encoding.GetEncoding("shift_jis"));
        // Both CRLF and LF line endings are accepted. A trailing line break produces a final empty
        // line, which LineClassifier drops along with any other blank line.
        global::CsvParser.rowType[] local0 = global::Microsoft.FSharp.Collections.ArrayModule.Choose<string, global::CsvParser.rowType>((global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>>) new global::CsvParser.LineClassifier(), ((global::System.IO.TextReader) sr).ReadToEnd().Split(new string[]
        {
            "\r\n",
            "\n"
        }, global::System.StringSplitOptions.None));
        global::System.Tuple<string, global::CsvParser.columnType>[] local00 = global::CsvParser.getColumnDefs(local0);
        ((global::System.IO.TextReader) sr).Close();
        return new global::CsvParser.CsvTable(local0, local00);
    }

    /// <summary>
    /// Returns the cells of Data rows only, in file order. Each array starts with the empty cell
    /// that marked it as data, so cell i lines up with header cell i.
    /// </summary>
    public static string[][] getData(global::CsvParser.CsvTable t)
    {
        return global::Microsoft.FSharp.Collections.ArrayModule.Choose<global::CsvParser.rowType, string[]>((global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>) new global::CsvParser.DataRowSelector(), (global::CsvParser.rowType[]) t.rows);
    }

    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]
    {
        1,
        1
    })]
    public static global::Microsoft.FSharp.Core.FSharpOption<string[]> tryFind(global::CsvParser.CsvTable t, int row)
    {
        string[][] local0 = global::CsvParser.getData(t);
        // Row numbers are 1-based and count Data rows only: row 1 is the first Data row, and 0,
        // negative numbers or numbers past the count give None. getData runs again on every call.
        if (row >= 1 && (int) row <= ((string[][]) local0).Length)
            return (global::Microsoft.FSharp.Core.FSharpOption<string[]>) (new global::Microsoft.FSharp.Core.FSharpOption<string[]>(local0[row - 1]));
        else
            return (global::Microsoft.FSharp.Core.FSharpOption<string[]>) null;
    }
}
