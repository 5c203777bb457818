// The C# start of the four solver exes: F#'s [EntryPoint] main is no C# Main, so this calls it.
public static class SolverEntry
{
    public static int Main(string[] args) => Program.main(args);
}
