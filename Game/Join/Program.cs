// Finds the files of both parts that compile together: compiles every file (method bodies included, which the
// compiler skips while declarations fail) and drops the files with errors until none are left.
// Arguments: the list of source files, the list of references, the file to write the files that compile to.
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

var files = File.ReadAllLines(args[0]).Where(l => l.Length > 0).ToArray();
var refs = File.ReadAllLines(args[1]).Where(l => l.Length > 0).Select(p => (MetadataReference)MetadataReference.CreateFromFile(p)).ToList();
var parse = new CSharpParseOptions(LanguageVersion.CSharp10);
var trees = files.AsParallel().Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), parse, f)).ToDictionary(t => t.FilePath);
var options = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true, concurrentBuild: true);
var set = new HashSet<string>(trees.Keys);
while (true)
{
    var compilation = CSharpCompilation.Create("Game", set.Select(f => trees[f]), refs, options);
    var bad = compilation.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error)
        .Select(d => d.Location.SourceTree?.FilePath).Where(p => p != null).ToHashSet();
    Console.WriteLine($"{set.Count} files, {bad.Count} with errors");
    if (bad.Count == 0)
        break;
    set.ExceptWith(bad!);
}
File.WriteAllLines(args[2], set.OrderBy(x => x));
