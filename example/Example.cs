/*
 * Runs a console test that attaches each command-line argument as an item on a DebugProvider,
 * prints each change it reports, and hands Initialize a LineSource whose values come from standard
 * input.
 */
#:project ../src/DebugProvider.csproj
using System.Collections.Concurrent;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DebugDataProvider;

DebugProvider provider = new DebugProvider();
foreach (string item in args) {
    provider.Attach(item);
}
provider.DataChanged += (sender, e) => Console.WriteLine($"{e.Item} = {e.Value}");
LineSource source = new LineSource();
Console.WriteLine($"connected: {provider.Initialize(source, 100)}");
string? line;
while ((line = Console.ReadLine()) != null) {
    string[] parts = line.Split(' ');
    // Each input line must be an item and a value separated by one space; any text after a second
    // space is dropped.
    source.Values[parts[0]] = parts[1];
    Thread.Sleep(300);
}

/// <summary>
/// Source whose values are the item value lines read from standard input
/// </summary>
class LineSource : IDataSourceHelper {
    public ConcurrentDictionary<string, object> Values = new ConcurrentDictionary<string, object>();

    public bool ConnectToSource(object connection, uint refreshRate) {
        return true;
    }

    public object? ReadValue(string item) {
        // Items never typed yet read as null.
        return Values.GetValueOrDefault(item);
    }
}
