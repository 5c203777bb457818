public static partial class CsvParser
{
    /// <summary>
    /// Selector for ArrayModule.Choose in getColumnDefs that keeps the cells of Header rows (tag
    /// 0). Any other row yields None, which the F# option type represents as null, so Choose drops
    /// it.
    /// </summary>
    [global::System.Serializable]
    internal class HeaderRowSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>
    {
        internal HeaderRowSelector() : base()
        {
        }

        public override global::Microsoft.FSharp.Core.FSharpOption<string[]> Invoke(global::CsvParser.rowType rowType)
        {
            // The tag test must come before the cast, because a row of any other case would make
            // the cast to Header throw.
            if (rowType.Tag == 0)
            {
                global::CsvParser.rowType.Header local0 = (global::CsvParser.rowType.Header) rowType;
                return global::Microsoft.FSharp.Core.FSharpOption<string[]>.Some(local0.item);
            }

            return (global::Microsoft.FSharp.Core.FSharpOption<string[]>) null;
        }
    }

    /// <summary>
    /// Works like HeaderRowSelector but keeps Type rows (tag 1), whose cells getColumnDefs folds
    /// into one text per column.
    /// </summary>
    [global::System.Serializable]
    internal class TypeRowSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>
    {
        internal TypeRowSelector() : base()
        {
        }

        public override global::Microsoft.FSharp.Core.FSharpOption<string[]> Invoke(global::CsvParser.rowType rowType)
        {
            if (rowType.Tag == 1)
            {
                global::CsvParser.rowType.Type local0 = (global::CsvParser.rowType.Type) rowType;
                return global::Microsoft.FSharp.Core.FSharpOption<string[]>.Some(local0.item);
            }

            return (global::Microsoft.FSharp.Core.FSharpOption<string[]>) null;
        }
    }

    [global::System.Serializable]
    internal class SourceAppender : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, string, string>
    {
        /// <summary>
        /// The Type row whose cells are appended during one fold step; RowMerger supplies a new one
        /// for each row.
        /// </summary>
        public string[] src;

        internal SourceAppender(string[] src) : base()
        {
            this.src = src;
        }

        /// <summary>
        /// Appends the Type cell at the same index, or keeps the accumulated text when the Type row
        /// is shorter; e.g. with src ["!Type","x"], index 2 keeps its old value.
        /// </summary>
        public override string Invoke(int i, string def)
        {
            if (i < this.src.Length)
                return def + this.src[i];
            return def;
        }
    }

    [global::System.Serializable]
    internal class RowMerger : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string[], string[], string[]>
    {
        internal RowMerger() : base()
        {
        }

        /// <summary>
        /// MapIndexed walks dst, so the result always has dst's length, which is the header width:
        /// cells of src beyond that width are dropped.
        /// </summary>
        public override string[] Invoke(string[] dst, string[] src)
        {
            return global::Microsoft.FSharp.Collections.ArrayModule.MapIndexed<string, string>((global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>) new global::CsvParser.SourceAppender(src), dst);
        }
    }

    [global::System.Serializable]
    internal class ColumnDefPairer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string, global::CsvParser.columnType, global::System.Tuple<string, global::CsvParser.columnType>>
    {
        internal ColumnDefPairer() : base()
        {
        }

        /// <summary>
        /// Pairs a header name with its classified type for ArrayModule.Map2 in getColumnDefs.
        /// </summary>
        public override global::System.Tuple<string, global::CsvParser.columnType> Invoke(string name, global::CsvParser.columnType t)
        {
            return new global::System.Tuple<string, global::CsvParser.columnType>(name, t);
        }
    }

    [global::System.Serializable]
    internal class LineClassifier : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>>
    {
        internal LineClassifier() : base()
        {
        }

        /// <summary>
        /// Classifies one line by its first trimmed cell and returns None for lines that should not
        /// become rows.
        /// </summary>
        public override global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType> Invoke(string line)
        {
            string[] split = global::CsvParser.splitAndTrim(line);
            // Index 0 always exists, because String.Split returns the whole string as a single
            // element when it contains no comma.
            string local0 = split[0];
            // The matches are ordinal and case-sensitive, so "!name" falls through to Skip. Any
            // other non-empty first cell becomes Skip. A line whose first cell is empty becomes
            // Data only if it has a second cell, so an empty or whitespace-only line yields None
            // and is dropped.
            if (string.Equals(local0, "!Name"))
                return global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>.Some(global::CsvParser.rowType.NewHeader(split));
            else if (string.Equals(local0, "!Type"))
                return global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>.Some(global::CsvParser.rowType.NewType(split));
            else if (local0.Length > 0)
                return global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>.Some(global::CsvParser.rowType.NewSkip(split));
            else if (split.Length > 1)
                return global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>.Some(global::CsvParser.rowType.NewData(split));
            else
                return (global::Microsoft.FSharp.Core.FSharpOption<global::CsvParser.rowType>) null;
        }
    }

    /// <summary>
    /// Keeps the cells of Data rows (tag 2) for getData; all other cases become None and are
    /// removed by Choose.
    /// </summary>
    [global::System.Serializable]
    internal class DataRowSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, global::Microsoft.FSharp.Core.FSharpOption<string[]>>
    {
        internal DataRowSelector() : base()
        {
        }

        public override global::Microsoft.FSharp.Core.FSharpOption<string[]> Invoke(global::CsvParser.rowType rowType)
        {
            if (rowType.Tag == 2)
            {
                global::CsvParser.rowType.Data local0 = (global::CsvParser.rowType.Data) rowType;
                return global::Microsoft.FSharp.Core.FSharpOption<string[]>.Some(local0.item);
            }

            return (global::Microsoft.FSharp.Core.FSharpOption<string[]>) null;
        }
    }
}
