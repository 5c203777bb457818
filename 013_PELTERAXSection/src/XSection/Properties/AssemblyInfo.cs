// The tests (tests/Tests.csproj) call the internal file managers as XSectionMainInterface does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
