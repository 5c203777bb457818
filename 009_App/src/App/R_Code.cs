/*
 * Parses numbers into F# options, with null standing for None, and joins a string array by folding
 * it through a printf-built two-argument closure. It also holds regular expressions for
 * parenthesized values, a bare hash mark and pipe-separated upper-case tokens. It provides an
 * option computation builder whose single instance is created once in a static constructor and
 * returned by the maybe property.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using System.Reflection;
using Microsoft.FSharp.Collections;
using System.Text.RegularExpressions;
using System;
using String = System.String;

namespace App
{
  static class ValidationPatterns
  {
    /// <summary>
    /// Allows whitespace around the parentheses and captures everything between the first and last
    /// one, so " (abc) " yields value "abc".
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex ParenthesizedValuePattern = new Regex("^\\s*\\((?<value>.+)\\)\\s*$");
    /// <summary>
    /// Matches a line holding only '#' with optional surrounding whitespace.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex HashMarkerPattern = new Regex("^\\s*#\\s*$");
    /// <summary>
    /// Each token starts with a capital letter followed by capitals or digits, and runs of '|' may
    /// follow tokens, so "A|B2" is captured whole.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex UpperCaseFlagsPattern = new Regex("^\\s*(?<value>([A-Z][A-Z1-9]*\\|*)+)\\s*$");
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int ParseCounter;
  }
}

[CompilationMapping(SourceConstructFlags.Module)]
public static class Utils
{
  /// <summary>
  /// Double.TryParse reads the text with the current culture, and null is the F# None value.
  /// </summary>
  public static FSharpOption<double> FloatOr(string s)
  {
    double parsed;
    if (!Double.TryParse(s, out parsed))
      return null;
    else
      return FSharpOption<double>.Some(parsed);
  }
  public static FSharpOption<int> IntOr(string s)
  {
    int parsed;
    if (!Int32.TryParse(s, out parsed))
      return null;
    else
      return FSharpOption<int>.Some(parsed);
  }
  public static string PrintArrayToCsv(string[] values)
  {
    // Fold starts from the empty string and passes the accumulated text as dst and each element as
    // src to CsvJoinFunction.
    return ArrayModule.Fold<string, string>(new Utils.CsvJoinFunction(), "", values);
  }
  [Serializable]
  internal class IdentityStringFunction : FSharpFunc<string, string>
  {
    internal IdentityStringFunction(){}
    /// <summary>
    /// Serves as the continuation for PrintFormatToStringThen, so the formatted string is returned
    /// unchanged.
    /// </summary>
    public override string Invoke(string x)
    {
      return x;
    }
  }
  [Serializable]
  internal class StringFunctionWrapper : FSharpFunc<string, string>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, string> Inner;
    internal StringFunctionWrapper(FSharpFunc<string, string> inner)
    {
      this.Inner = inner;
    }
    public override string Invoke(string arg20)
    {
      return this.Inner.Invoke(arg20);
    }
  }
  [Serializable]
  internal class StringFunctionCurry : FSharpFunc<string, FSharpFunc<string, string>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, FSharpFunc<string, string>> Outer;
    internal StringFunctionCurry(FSharpFunc<string, FSharpFunc<string, string>> outer)
    {
      this.Outer = outer;
    }
    /// <summary>
    /// Applies the outer function to the first argument and wraps the function that results, so the
    /// second argument can be applied later.
    /// </summary>
    public override FSharpFunc<string, string> Invoke(string arg10)
    {
      FSharpFunc<string, string> b = this.Outer.Invoke(arg10);
      return new Utils.StringFunctionWrapper(b);
    }
  }
  [Serializable]
  internal class CsvJoinFunction : OptimizedClosures.FSharpFunc<string, string, string>
  {
    internal CsvJoinFunction(){}
    /// <summary>
    /// Fold calls this two-argument Invoke directly, and it rebuilds the "%s,%s" formatter on every
    /// call.
    /// </summary>
    public override string Invoke(string dst, string src)
    {
      FSharpFunc<string, FSharpFunc<string, string>> clo2 = PrintfModule.PrintFormatToStringThen<string, FSharpFunc<string, FSharpFunc<string, string>>>((FSharpFunc<string, string>)(new Utils.IdentityStringFunction()), new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s,%s"));
      // Puts dst first and src second, so each new element is appended after the accumulated text.
      string b = FSharpFunc<string, string>.InvokeFast<string>((FSharpFunc<string, FSharpFunc<string, string>>)(new Utils.StringFunctionCurry(clo2)), dst, src);
      return b;
    }
  }
}

// Monad helpers
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Monads
{
  [CompilationMapping(SourceConstructFlags.Value)]
  public static Monads.MaybeBuilder maybe
  {
    get
    {
      return App.MaybeBuilderHost.Builder;
    }
  }

  /// <summary>
  /// The option computation expression: None (null) stops the chain, Some passes its value on.
  /// </summary>
  [Serializable]
  public sealed class MaybeBuilder
  {
    /// <summary>
    /// A null option returns null without invoking f, which stops the chain.
    /// </summary>
    public FSharpOption<U> Bind<T, U>(FSharpOption<T> m, FSharpFunc<T, FSharpOption<U>> f) => m == null ? null : f.Invoke(m.Value);
  }
}

namespace App
{
  static class MaybeBuilderHost
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Monads.MaybeBuilder Builder;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int BuilderCounter;
    static MaybeBuilderHost()
    {
      Builder = new Monads.MaybeBuilder();
    }
  }
}
