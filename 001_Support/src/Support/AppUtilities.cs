/*
 * Builds shared helper objects once per process in static constructors: three whole-line regexes,
 * and one MaybeBuilder that Monads.maybe hands to every caller.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Support {
  [CompilerGenerated]
  internal static class RegexPatterns {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex ParenthesizedValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex HashLine;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Regex FlagList;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;

    static RegexPatterns() {
      // Matches a line that is only text in parentheses and captures the inside as value, so "
      // (abc)  " gives "abc", while "()" fails because .+ needs at least one character.
      Regex regex = new Regex("^\\s*\\((?<value>.+)\\)\\s*$");
      Regex regex3 = new Regex("^\\s*#\\s*$");
      // Matches pipe-joined uppercase names whose later characters are letters or the digits 1 to
      // 9, so "READ|WRITE2" matches and "read" does not.
      Regex regex4 = new Regex("^\\s*(?<value>([A-Z][A-Z1-9]*\\|*)+)\\s*$");
      ParenthesizedValue = regex;
      HashLine = regex3;
      FlagList = regex4;
    }
  }
}

public static partial class Monads {
  /// <summary>
  /// Returns the same MaybeBuilder instance on every call.
  /// </summary>
  public static MaybeBuilder maybe {
    get {
      return Support.MaybeBuilderHolder.Builder;
    }
  }
}

namespace Support {
  [CompilerGenerated]
  internal static class MaybeBuilderHolder {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Monads.MaybeBuilder Builder;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Tally;

    static MaybeBuilderHolder() {
      Monads.MaybeBuilder maybeBuilder = new Monads.MaybeBuilder();
      Builder = maybeBuilder;
    }
  }
}
