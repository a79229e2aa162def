/*
 * Runs one import from the command line and then prints the model. The single argument is a JSON
 * path that is used twice. HostSide first reads it to seed spaces, floors and offsets. The service
 * from CreateImportService then imports the same file into that host. The model is printed whether
 * or not the import threw. The exit code is 2 for wrong usage, 1 after an exception and 0
 * otherwise.
 */
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.Services.Import;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using Stubs;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 取込の例: JSON の取込ファイルをホスト側の代役 (stubs/) のモデルに取り込み、結果のモデルを表示します。
/// </summary>
public static class Program
{
    /// <summary>
    /// ライブラリのクラスを作り、ホスト側の代役を渡して取込サービスを組み立てます。
    /// </summary>
    public static ImportService CreateImportService(HostSide host) => new(
        host,
        host.ImportCommand,
        new HostQueryContainer(),
        new FamilyFileFactory(host, host),
        new ParameterFactory(host.BuiltInDefinitions, host.SharedDefinitions),
        host, host, host, host, host, host, host, host,
        new HostOffsetCalculator(host),
        host, host);

    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("使い方: dotnet run --project example -- <file.json>");
            return 2;
        }

        var host = new HostSide(args[0]);
        var exitCode = 0;
        try
        {
            CreateImportService(host).Import(args[0]);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"エラー: {ex.Message}");
            if (ex.InnerException is not null)
            {
                Console.WriteLine($"  原因: {ex.InnerException.Message}");
            }
            // Instead of returning here, control falls through so the model is still printed,
            // showing whatever state the host holds after the failure.
            exitCode = 1;
        }

        Console.WriteLine("ファミリ:");
        host.Families.ForEach(f => Console.WriteLine($"  {f.RevitId!.Value} {f.Name}"));
        Console.WriteLine("タイプ:");
        host.Symbols.ForEach(s => Console.WriteLine($"  {s.Id} {s.Name}{Show(s.Values)}"));
        Console.WriteLine("インスタンス:");
        foreach (var i in host.Instances)
        {
            // First throws InvalidOperationException if an instance refers to a symbol ID that is
            // not in Symbols.
            var symbol = host.Symbols.First(s => s.Id == i.SymbolId);
            Console.WriteLine($"  {i.Id} {symbol.Name} {i.Uid} ({i.Location.X.InMillimeters}, {i.Location.Y.InMillimeters}, {i.Location.Z.InMillimeters}) mm{Show(i.Values)}");
        }
        return exitCode;
    }

    /// <summary>
    /// Each entry gets a leading space, e.g. {定格=2.2} gives " 定格=2.2", and an empty dictionary
    /// gives "".
    /// </summary>
    private static string Show(Dictionary<string, object> values) => string.Concat(values.Select(v => $" {v.Key}={v.Value}"));
}
