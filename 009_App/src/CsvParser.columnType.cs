public static partial class CsvParser
{
    /// <summary>
    /// Column type as an F# union with four cases told apart by _tag: Float (0) holds the text
    /// captured by a regex value group, Int (1), Variant (2) holds a list of choices, and String
    /// (3). Float and Variant are subclasses that carry a payload, while Int and String are plain
    /// columnType instances shared through static fields. ClassifyColumn produces these values, and
    /// getColumnDefs pairs each one with a header name. Equality, hashing and ordering are
    /// structural and compare the tag first.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public class columnType : global::System.IEquatable<global::CsvParser.columnType>, global::System.Collections.IStructuralEquatable, global::System.IComparable, global::System.IComparable<global::CsvParser.columnType>, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number fixed at construction. Every comparison, hash and cast below dispatches on
        /// it, so it must match the subclass that set it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The single shared instance for the payload-free Int case, so every read of
        /// columnType.Int returns the same object.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::CsvParser.columnType _unique_Int = new global::CsvParser.columnType(1);
        /// <summary>
        /// Shared instance for String, which uses tag 3; tag 2 belongs to Variant.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::CsvParser.columnType _unique_String = new global::CsvParser.columnType(3);

        /// <summary>
        /// Internal, so values are made through NewFloat, NewVariant, the Int and String properties
        /// or the nested subclasses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal columnType(int _tag) : base()
        {
            this._tag = (int) _tag;
        }

        /// <summary>
        /// Creates the Float case. The text is stored exactly as given and is compared ordinally
        /// later.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static global::CsvParser.columnType NewFloat(string item)
        {
            return (global::CsvParser.columnType) (new global::CsvParser.columnType.Float(item));
        }

        /// <summary>
        /// Each Is* property is a plain tag test that needs no cast; tag 0 means Float.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFloat
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        /// <summary>
        /// Returns the shared instance instead of allocating, so any two Int values are also
        /// reference-equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::CsvParser.columnType Int
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                return global::CsvParser.columnType._unique_Int;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsInt
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        /// <summary>
        /// Wraps the choices array without copying it, so later changes to that array show through
        /// Item and affect equality and hashing.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static global::CsvParser.columnType NewVariant(string[] item)
        {
            return (global::CsvParser.columnType) (new global::CsvParser.columnType.Variant(item));
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsVariant
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        /// <summary>
        /// Like Int, this returns the one shared String instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::CsvParser.columnType String
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            get
            {
                return global::CsvParser.columnType._unique_String;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsString
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// Public read of _tag that drives the switches below: 0 is Float, 1 Int, 2 Variant and 3
        /// String.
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
        /// Supplies the debugger text named in the DebuggerDisplay attribute by formatting the
        /// value with F# structured printing, so a Variant shows its array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return (object) ((string) global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.columnType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::CsvParser.columnType, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this));
        }

        /// <summary>
        /// Orders values first by tag and then by payload within the same case. A null argument
        /// sorts before any value.
        /// </summary>
        public int CompareTo(global::CsvParser.columnType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int local0  = this._tag;
                    int local00 = obj._tag;
                    // Only equal tags reach the switch, which is what makes the casts to Float or
                    // Variant inside it valid.
                    if ((int) local0 == local00)
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.columnType.Float local3 = (global::CsvParser.columnType.Float) this;
                                global::CsvParser.columnType.Float local4 = (global::CsvParser.columnType.Float) obj;
                                // Ordinal comparison by code point, so "B" sorts before "a".
                                return global::System.String.CompareOrdinal(local3.item, local4.item);
                            }
                            // Int has no payload, so any two Ints are equal in order.
                            case 1:
                                return 0;
                            case 2: 
                            {
                                global::CsvParser.columnType.Variant local1 = (global::CsvParser.columnType.Variant) this;
                                global::CsvParser.columnType.Variant local2 = (global::CsvParser.columnType.Variant) obj;
                                // Choice arrays are ordered element by element with F#'s default
                                // generic comparer.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, local1.item, local2.item);
                            }
                            // Reached for tag 3, String, which has no payload.
                            default:
                                return 0;
                        }
                    
                    // Values of different cases are ordered by the difference of their tags; e.g.
                    // Float (0) against String (3) gives -3, so callers should test only the sign.
                    return (int) local0 - local00;
                }
            
                // A non-null value sorts after null.
                return 1;
            }
        
            // Two nulls compare equal, and null against a value gives -1.
            if (obj != null)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Casts directly, so an argument that is not a columnType throws InvalidCastException,
        /// while null is passed on and sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::CsvParser.columnType) obj);
        }

        /// <summary>
        /// Gives the same order as CompareTo(columnType), except that Variant payloads are compared
        /// with the supplied comparer, as IStructuralComparable callers expect.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast happens before any null check, so an argument of another type throws here.
            global::CsvParser.columnType local0 = (global::CsvParser.columnType) obj;
            if (this != null)
            {
                if ((global::CsvParser.columnType) obj != null)
                {
                    int local1  = this._tag;
                    int local01 = local0._tag;
                    if ((int) local1 == local01)
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.columnType.Float local3 = (global::CsvParser.columnType.Float) this;
                                global::CsvParser.columnType.Float local4 = (global::CsvParser.columnType.Float) local0;
                                return global::System.String.CompareOrdinal(local3.item, local4.item);
                            }
                            case 1:
                                return 0;
                            case 2: 
                            {
                                global::CsvParser.columnType.Variant local5 = (global::CsvParser.columnType.Variant) this;
                                global::CsvParser.columnType.Variant local6 = (global::CsvParser.columnType.Variant) local0;
                                // Here comp, not the default GenericComparer, decides the order of
                                // the choice arrays.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, local5.item, local6.item);
                            }
                            default:
                                return 0;
                        }
                    
                    // Same tag-difference rule as in the typed overload.
                    return (int) local1 - local01;
                }
            
                return 1;
            }
        
            if ((global::CsvParser.columnType) obj != null)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Mixes the tag into the payload hash so that equal payloads in different cases hash
        /// differently.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int local0 = 0;
                switch (this.Tag)
                {
                    case 0: 
                    {
                        global::CsvParser.columnType.Float local4 = (global::CsvParser.columnType.Float) this;
                        local0 = 0;
                        string local40 = local4.item;
                        // For Float the tag term is (0 << 6) + (0 >> 2) = 0, so the hash is
                        // -1640531527 plus the text's hash; a null text counts as 0 and gives
                        // exactly -1640531527.
                        local0 = (int) (-1640531527 + (((object) local40 != null ? local40.GetHashCode() : 0) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }
                    // Int and String carry no payload, so their hashes are just their tags, 1 and
                    // 3.
                    case 1:
                        local0 = 1;
                        return (int) local0;
                    case 2: 
                    {
                        global::CsvParser.columnType.Variant local3 = (global::CsvParser.columnType.Variant) this;
                        local0 = 2;
                        // With tag 2 the tag term is (2 << 6) + (2 >> 2) = 128, so the hash is
                        // -1640531527 plus the array hash from comp plus 128.
                        local0 = (int) (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, local3.item) + (((int) local0 << 6) + ((int) local0 >> 2))));
                        return (int) local0;
                    }
                    case 3:
                        local0 = 3;
                        return (int) local0;
                }
            }
        
            return 0;
        }

        /// <summary>
        /// Uses F#'s GenericEqualityComparer, so the hash agrees with Equals(columnType), which
        /// compares arrays element by element.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality in which Variant arrays are compared with a caller-supplied comparer. An
        /// argument of another type gives false rather than throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                global::CsvParser.columnType local0 = obj as global::CsvParser.columnType;
                if (local0 != null)
                {
                    int local1  = this._tag;
                    int local01 = local0._tag;
                    if ((int) local1 == local01)
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.columnType.Float local3 = (global::CsvParser.columnType.Float) this;
                                global::CsvParser.columnType.Float local4 = (global::CsvParser.columnType.Float) local0;
                                // String.Equals is ordinal and case-sensitive, and two null texts
                                // count as equal.
                                return global::System.String.Equals(local3.item, local4.item);
                            }
                            case 1:
                                return true;
                            case 2: 
                            {
                                global::CsvParser.columnType.Variant local5 = (global::CsvParser.columnType.Variant) this;
                                global::CsvParser.columnType.Variant local6 = (global::CsvParser.columnType.Variant) local0;
                                // comp decides whether the elements of the two choice arrays are
                                // equal.
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, local5.item, local6.item);
                            }
                            default:
                                return true;
                        }
                    
                    // Values of different cases are never equal, whatever their payloads.
                    return false;
                }
            
                return false;
            }
        
            // Only null equals null.
            return !(obj != null);
        }

        /// <summary>
        /// Typed equality, used by Equals(object) and by IEquatable callers. Variant arrays are
        /// compared element by element with the default F# equality.
        /// </summary>
        public bool Equals(global::CsvParser.columnType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int local0  = this._tag;
                    int local00 = obj._tag;
                    if ((int) local0 == local00)
                        switch (this.Tag)
                        {
                            case 0: 
                            {
                                global::CsvParser.columnType.Float local3 = (global::CsvParser.columnType.Float) this;
                                global::CsvParser.columnType.Float local4 = (global::CsvParser.columnType.Float) obj;
                                return global::System.String.Equals(local3.item, local4.item);
                            }
                            case 1:
                                return true;
                            case 2: 
                            {
                                global::CsvParser.columnType.Variant local1 = (global::CsvParser.columnType.Variant) this;
                                global::CsvParser.columnType.Variant local2 = (global::CsvParser.columnType.Variant) obj;
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(local1.item, local2.item);
                            }
                            default:
                                return true;
                        }
                    
                    return false;
                }
            
                return false;
            }
        
            return !(obj != null);
        }

        /// <summary>
        /// Returns false for null or any non-columnType argument and otherwise delegates to the
        /// typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::CsvParser.columnType local0 = obj as global::CsvParser.columnType;
            if (local0 != null)
                return this.Equals((global::CsvParser.columnType) local0);
            return false;
        }

        /// <summary>
        /// Float case, tag 0. Its payload is the captured text as a string, not a parsed number.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.columnType.FloatDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Float : global::CsvParser.columnType
        {
            /// <summary>
            /// ClassifyColumn fills this from Group.Value, which is an empty string rather than
            /// null when the group captured nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passing 0 to the base constructor ties this subclass to the Float branches of every
            /// switch.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Float(string item) : base(0)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Variant case, tag 2. It holds the trimmed choices that ClassifyColumn split on '|'.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::CsvParser.columnType.VariantDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Variant : global::CsvParser.columnType
        {
            /// <summary>
            /// Stored by reference, as NewVariant passes it in.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            /// <summary>
            /// Passing 2 ties this subclass to the Variant branches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Variant(string[] item) : base(2)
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
        /// Debugger proxy named by Float's DebuggerTypeProxy attribute; it shows only Item and
        /// hides _tag and the raw field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class FloatDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.columnType.Float _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public FloatDebugView(global::CsvParser.columnType.Float obj)
            {
                this._obj = obj;
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public string Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Variant, which likewise exposes only the choice array.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class VariantDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::CsvParser.columnType.Variant _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public VariantDebugView(global::CsvParser.columnType.Variant obj)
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
    }
}
