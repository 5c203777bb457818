public static partial class CsvParser
{
    /// <summary>
    /// Parsed table as an F# record: every classified row in file order, plus the named column
    /// types. parse builds it, and getData and tryFind read its rows. Equality, hashing and
    /// ordering are structural over both fields.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class CsvTable : global::System.IEquatable<global::CsvParser.CsvTable>, global::System.Collections.IStructuralEquatable, global::System.IComparable, global::System.IComparable<global::CsvParser.CsvTable>, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Holds all rows, including the Header, Type and Skip rows, not only data.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::CsvParser.rowType[] rows;
        /// <summary>
        /// (name, type) pairs from getColumnDefs in header order, without the "!Name" marker
        /// column.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::System.Tuple<string, global::CsvParser.columnType>[] columns;

        /// <summary>
        /// Returns the stored array itself rather than a copy, so changes made through it are seen
        /// by the table's equality and hash.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::CsvParser.rowType[] rowDefs
        {
            get
            {
                return this.rows;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public global::System.Tuple<string, global::CsvParser.columnType>[] columnDefs
        {
            get
            {
                return this.columns;
            }
        }

        /// <summary>
        /// Stores both arrays as given, with no checks.
        /// </summary>
        public CsvTable(global::CsvParser.rowType[] rowDefs, global::System.Tuple<string, global::CsvParser.columnType>[] columnDefs)
        {
            this.rows = rowDefs;
            this.columns = columnDefs;
        }

        /// <summary>
        /// Orders tables by rows first; the columns decide only when the rows compare equal.
        /// </summary>
        public int CompareTo(global::CsvParser.CsvTable obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Any nonzero result from comparing the rows is returned as it is.
                    int local0 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::CsvParser.rowType[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.rows, obj.rows);
                    if (local0 < 0)
                        return local0;
                    if (local0 > 0)
                        return local0;
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Tuple<string, global::CsvParser.columnType>[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.columns, obj.columns);
                }
            
                return 1;
            }
        
            // Two nulls are equal, and null sorts before any table.
            if (obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Direct cast, so an argument that is not a CsvTable throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::CsvParser.CsvTable) obj);
        }

        /// <summary>
        /// Same order as the typed overload, with comp passed down into the row and tuple
        /// comparisons.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            global::CsvParser.CsvTable local0 = (global::CsvParser.CsvTable) obj;
            if (this != null)
            {
                if ((global::CsvParser.CsvTable) obj != null)
                {
                    int local1 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::CsvParser.rowType[]>(comp, this.rows, local0.rows);
                    if (local1 < 0)
                        return local1;
                    if (local1 > 0)
                        return local1;
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Tuple<string, global::CsvParser.columnType>[]>(comp, this.columns, local0.columns);
                }
            
                return 1;
            }
        
            if ((global::CsvParser.CsvTable) obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Combines the columns first, then the rows. Starting from 0, h = -1640531527 +
        /// hash(columns); the result is then -1640531527 + hash(rows) + (h &lt;&lt; 6) + (h
        /// &gt;&gt; 2). Reversing the order would change every hash value.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int local0 = 0;
                local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Tuple<string, global::CsvParser.columnType>[]>(comp, this.columns) + (((int) local0 << 6) + ((int) local0 >> 2))));
                local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::CsvParser.rowType[]>(comp, this.rows) + (((int) local0 << 6) + ((int) local0 >> 2))));
                return (int) local0;
            }
        
            return 0;
        }

        /// <summary>
        /// Uses the default F# comparer, so the hash stays consistent with Equals(CsvTable).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a caller-supplied comparer; an argument of another type gives
        /// false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                global::CsvParser.CsvTable local0 = obj as global::CsvParser.CsvTable;
                if (local0 != null)
                {
                    // The columns are compared only when the rows match, so unequal rows return
                    // false without looking at the columns.
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::CsvParser.rowType[]>(comp, this.rows, local0.rows))
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Tuple<string, global::CsvParser.columnType>[]>(comp, this.columns, local0.columns);
                    return false;
                }
            
                return false;
            }
        
            // Only null equals null.
            return !(obj != null);
        }

        /// <summary>
        /// Typed equality with the default F# equality, which compares arrays element by element,
        /// so two tables parsed from the same file are equal.
        /// </summary>
        public bool Equals(global::CsvParser.CsvTable obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::CsvParser.rowType[]>(this.rows, obj.rows))
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Tuple<string, global::CsvParser.columnType>[]>(this.columns, obj.columns);
                    return false;
                }
            
                return false;
            }
        
            return !(obj != null);
        }

        /// <summary>
        /// Returns false for null or any argument that is not a CsvTable, and otherwise delegates
        /// to the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::CsvParser.CsvTable local0 = obj as global::CsvParser.CsvTable;
            if (local0 != null)
                return this.Equals(local0);
            return false;
        }
    }
}
