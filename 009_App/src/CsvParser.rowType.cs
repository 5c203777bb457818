public static partial class CsvParser
{
    /// <summary>
    /// One classified input line as an F# union of four cases, each a subclass holding the line's
    /// trimmed cells. Header (0) is a line whose first cell is "!Name", Type (1) one whose first
    /// cell is "!Type", Data (2) one with an empty first cell and more cells, and Skip (3) one with
    /// any other non-empty first cell. LineClassifier creates these values, the selectors in
    /// CsvParser pick cases by Tag, and CsvTable keeps them in file order. The class is abstract,
    /// so values come from the nested subclasses. Equality, hashing and ordering compare the tag
    /// first and then the cell arrays.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class rowType : global::System.IEquatable<global::CsvParser.rowType>, global::System.Collections.IStructuralEquatable, global::System.IComparable, global::System.IComparable<global::CsvParser.rowType>, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number, set once by the subclass constructor. The switches below cast this to the
        /// subclass that matches it, so it must agree with the object's actual type.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each nested subclass calls this with its own fixed number from 0 to 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal rowType(int _tag) : base()
        {
            this._tag = (int) _tag;
        }

        /// <summary>
        /// Creates a Header case. The cell array is kept by reference, including its leading
        /// "!Name" cell, which getColumnDefs later drops.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static global::CsvParser.rowType NewHeader(string[] item)
        {
            return (global::CsvParser.rowType) (new global::CsvParser.rowType.Header(item));
        }

        /// <summary>
        /// The Is* properties are plain tag tests and need no cast.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsHeader
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        /// <summary>
        /// Type case; getColumnDefs appends its cells after the first, column by column.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static global::CsvParser.rowType NewType(string[] item)
        {
            return (global::CsvParser.rowType) (new global::CsvParser.rowType.Type(item));
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        /// <summary>
        /// Data case. Its first cell is "", which is how LineClassifier recognizes data, and this
        /// keeps cell indices aligned with the header.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static global::CsvParser.rowType NewData(string[] item)
        {
            return (global::CsvParser.rowType) (new global::CsvParser.rowType.Data(item));
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsData
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        /// <summary>
        /// Skip case. It stays in CsvTable.rows but is ignored by getColumnDefs and getData, which
        /// choose only tags 0, 1 and 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static global::CsvParser.rowType NewSkip(string[] item)
        {
            return (global::CsvParser.rowType) (new global::CsvParser.rowType.Skip(item));
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSkip
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// Public read of _tag; HeaderRowSelector, TypeRowSelector and DataRowSelector compare it
        /// with 0, 1 and 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return (int) this._tag;
            }
        }

        /// <summary>
        /// Debugger text, printing the case name together with its cell array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return (object) ((string) global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.rowType, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this));
        }

        /// <summary>
        /// Orders rows first by case and then, within a case, by comparing the cell arrays with
        /// F#'s default generic comparer.
        /// </summary>
        public int CompareTo(global::CsvParser.rowType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int local0  = this._tag;
                    int local00 = obj._tag;
                    // Equal tags guarantee both objects are the same subclass, so the paired casts
                    // in each branch cannot fail.
                    if ((int) local0 == local00)
                    {
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.rowType.Header local1  = (global::CsvParser.rowType.Header) this;
                                global::CsvParser.rowType.Header local11 = (global::CsvParser.rowType.Header) obj;
                                // Header rows made by LineClassifier all start with "!Name", so
                                // that first cell never decides their order.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, local1.item, local11.item);
                            }

                            case 1: 
                            {
                                global::CsvParser.rowType.Type local2  = (global::CsvParser.rowType.Type) this;
                                global::CsvParser.rowType.Type local21 = (global::CsvParser.rowType.Type) obj;
                                // Type rows likewise share the first cell "!Type".
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, local2.item, local21.item);
                            }

                            case 2: 
                            {
                                global::CsvParser.rowType.Data local3  = (global::CsvParser.rowType.Data) this;
                                global::CsvParser.rowType.Data local31 = (global::CsvParser.rowType.Data) obj;
                                // Data rows all share an empty first cell, so only the later cells
                                // decide their order.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, local3.item, local31.item);
                            }

                            case 3: 
                            {
                                global::CsvParser.rowType.Skip local4  = (global::CsvParser.rowType.Skip) this;
                                global::CsvParser.rowType.Skip local41 = (global::CsvParser.rowType.Skip) obj;
                                // Skip rows can differ in their first cell, and that cell then
                                // takes part in the ordering.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, local4.item, local41.item);
                            }
                        }
                    }
                
                    // Rows of different cases are ordered by the difference of their tags. For
                    // example, Header (0) against Skip (3) gives -3 and Data (2) against Type (1)
                    // gives 1, so only the sign is meaningful.
                    return (int) local0 - local00;
                }
            
                // A row sorts after null.
                return 1;
            }
        
            // Two nulls are equal, and null sorts before any row.
            if (obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Direct cast, so an argument that is not a rowType throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::CsvParser.rowType) obj);
        }

        /// <summary>
        /// IStructuralComparable form. It gives the same order by tag, but compares the cell arrays
        /// with the caller's comp instead of the default comparer.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast is done before the null checks, so an argument of the wrong type throws
            // here.
            global::CsvParser.rowType local0 = (global::CsvParser.rowType) obj;
            if (this != null)
            {
                if ((global::CsvParser.rowType) obj != null)
                {
                    int local1  = this._tag;
                    int local01 = local0._tag;
                    if ((int) local1 == local01)
                    {
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.rowType.Header local3  = (global::CsvParser.rowType.Header) this;
                                global::CsvParser.rowType.Header local31 = (global::CsvParser.rowType.Header) local0;
                                // comp decides the order of the cell arrays, and it is used the
                                // same way for every case.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, local3.item, local31.item);
                            }

                            case 1: 
                            {
                                global::CsvParser.rowType.Type local4  = (global::CsvParser.rowType.Type) this;
                                global::CsvParser.rowType.Type local41 = (global::CsvParser.rowType.Type) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, local4.item, local41.item);
                            }

                            case 2: 
                            {
                                global::CsvParser.rowType.Data local5  = (global::CsvParser.rowType.Data) this;
                                global::CsvParser.rowType.Data local51 = (global::CsvParser.rowType.Data) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, local5.item, local51.item);
                            }

                            case 3: 
                            {
                                global::CsvParser.rowType.Skip local6  = (global::CsvParser.rowType.Skip) this;
                                global::CsvParser.rowType.Skip local61 = (global::CsvParser.rowType.Skip) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, local6.item, local61.item);
                            }
                        }
                    }
                
                    // Same tag-difference rule as in the typed overload.
                    return (int) local1 - local01;
                }
            
                return 1;
            }
        
            if ((global::CsvParser.rowType) obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// The hash is the cell array's hash from comp, plus a tag term (t &lt;&lt; 6) + (t
        /// &gt;&gt; 2), plus -1640531527. The tag term is 0 for Header, 64 for Type, 128 for Data
        /// and 192 for Skip, so equal cells in different cases hash differently.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // local0 first holds the tag and is then overwritten with the combined hash.
                int local0 = 0;
                switch (this.Tag)
                {
                    case 0: 
                    {
                        global::CsvParser.rowType.Header local8 = (global::CsvParser.rowType.Header) this;
                        local0 = 0;
                        // For Header the tag term is 0, so the result is -1640531527 plus the
                        // array hash.
                        local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, local8.item) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }

                    case 1: 
                    {
                        global::CsvParser.rowType.Type local9 = (global::CsvParser.rowType.Type) this;
                        local0 = 1;
                        // Tag 1 adds (1 << 6) + (1 >> 2) = 64.
                        local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, local9.item) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }

                    case 2: 
                    {
                        global::CsvParser.rowType.Data local10 = (global::CsvParser.rowType.Data) this;
                        local0 = 2;
                        // Tag 2 adds (2 << 6) + (2 >> 2) = 128.
                        local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, local10.item) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }

                    case 3: 
                    {
                        global::CsvParser.rowType.Skip local11 = (global::CsvParser.rowType.Skip) this;
                        local0 = 3;
                        // Tag 3 adds (3 << 6) + (3 >> 2) = 192.
                        local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, local11.item) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }
                }
            }
        
            return 0;
        }

        /// <summary>
        /// Uses F#'s GenericEqualityComparer, so rows that are equal under Equals(rowType) hash
        /// alike, which CsvTable relies on when it hashes its rows array.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a caller-supplied comparer. An argument that is not a rowType
        /// gives false rather than throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // The as-cast yields null for other types, and that case falls through to false.
                global::CsvParser.rowType local0 = obj as global::CsvParser.rowType;
                if (local0 != null)
                {
                    int local1  = this._tag;
                    int local01 = local0._tag;
                    if ((int) local1 == local01)
                    {
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.rowType.Header local3  = (global::CsvParser.rowType.Header) this;
                                global::CsvParser.rowType.Header local31 = (global::CsvParser.rowType.Header) local0;
                                // comp decides element equality for Header cells, and the
                                // remaining branches do the same for their own cases.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, local3.item, local31.item);
                            }

                            case 1: 
                            {
                                global::CsvParser.rowType.Type local4  = (global::CsvParser.rowType.Type) this;
                                global::CsvParser.rowType.Type local41 = (global::CsvParser.rowType.Type) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, local4.item, local41.item);
                            }

                            case 2: 
                            {
                                global::CsvParser.rowType.Data local5  = (global::CsvParser.rowType.Data) this;
                                global::CsvParser.rowType.Data local51 = (global::CsvParser.rowType.Data) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, local5.item, local51.item);
                            }

                            case 3: 
                            {
                                global::CsvParser.rowType.Skip local6  = (global::CsvParser.rowType.Skip) this;
                                global::CsvParser.rowType.Skip local61 = (global::CsvParser.rowType.Skip) local0;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, local6.item, local61.item);
                            }
                        }
                    }
                
                    // Rows of different cases are never equal, whatever their cells.
                    return false;
                }
            
                // Reached for a null argument or one of another type.
                return false;
            }
        
            // Only null equals null.
            return !(obj != null);
        }

        /// <summary>
        /// Typed equality, used by Equals(object) and by IEquatable callers. Cell arrays are
        /// compared element by element with the default F# equality, so two separately parsed
        /// identical lines are equal.
        /// </summary>
        public bool Equals(global::CsvParser.rowType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int local0  = this._tag;
                    int local00 = obj._tag;
                    if ((int) local0 == local00)
                    {
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.rowType.Header local1  = (global::CsvParser.rowType.Header) this;
                                global::CsvParser.rowType.Header local11 = (global::CsvParser.rowType.Header) obj;
                                // String elements compare ordinally, so case differences count;
                                // outer whitespace was already trimmed away.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(local1.item, local11.item);
                            }

                            case 1: 
                            {
                                global::CsvParser.rowType.Type local2  = (global::CsvParser.rowType.Type) this;
                                global::CsvParser.rowType.Type local21 = (global::CsvParser.rowType.Type) obj;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(local2.item, local21.item);
                            }

                            case 2: 
                            {
                                global::CsvParser.rowType.Data local3  = (global::CsvParser.rowType.Data) this;
                                global::CsvParser.rowType.Data local31 = (global::CsvParser.rowType.Data) obj;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(local3.item, local31.item);
                            }

                            case 3: 
                            {
                                global::CsvParser.rowType.Skip local4  = (global::CsvParser.rowType.Skip) this;
                                global::CsvParser.rowType.Skip local41 = (global::CsvParser.rowType.Skip) obj;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(local4.item, local41.item);
                            }
                        }
                    }
                
                    // Different tags mean the rows are unequal.
                    return false;
                }
            
                return false;
            }
        
            return !(obj != null);
        }

        /// <summary>
        /// Delegates to the typed overload for rowType arguments and returns false for anything
        /// else, including null.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::CsvParser.rowType local0 = obj as global::CsvParser.rowType;
            if (local0 != null)
                return this.Equals((global::CsvParser.rowType) local0);
            return false;
        }

        /// <summary>
        /// Header subclass, tag 0. It holds the cells of a "!Name" line, and the first Header row
        /// in a file supplies the column names.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.rowType.HeaderDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Header : global::CsvParser.rowType
        {
            /// <summary>
            /// Stored by reference and returned as is by Item, so changing the array changes
            /// equality, the hash and the names getColumnDefs would read.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            /// <summary>
            /// Passing 0 ties this subclass to the Header branches of every switch.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Header(string[] item) : base(0)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Type subclass, tag 1. getColumnDefs merges the cells of every Type row in a file.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.rowType.TypeDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Type : global::CsvParser.rowType
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            /// <summary>
            /// Passing 1 ties this subclass to the Type branches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Type(string[] item) : base(1)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Data subclass, tag 2, the only case that getData and tryFind return.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.rowType.DataDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Data : global::CsvParser.rowType
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            /// <summary>
            /// Passing 2 ties this subclass to the Data branches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Data(string[] item) : base(2)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Skip subclass, tag 3, for lines whose first cell is non-empty but is neither "!Name" nor
        /// "!Type".
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.rowType.SkipDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Skip : global::CsvParser.rowType
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            /// <summary>
            /// Passing 3 ties this subclass to the Skip branches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Skip(string[] item) : base(3)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by Header's DebuggerTypeProxy attribute; it shows only Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class HeaderDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.rowType.Header _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public HeaderDebugView(global::CsvParser.rowType.Header obj)
            {
                this._obj = obj;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Type rows, exposing only their cells.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class TypeDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.rowType.Type _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public TypeDebugView(global::CsvParser.rowType.Type obj)
            {
                this._obj = obj;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Data rows, exposing only their cells.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class DataDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.rowType.Data _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public DataDebugView(global::CsvParser.rowType.Data obj)
            {
                this._obj = obj;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Skip rows, exposing only their cells.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class SkipDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.rowType.Skip _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public SkipDebugView(global::CsvParser.rowType.Skip obj)
            {
                this._obj = obj;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string[] Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
