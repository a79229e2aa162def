/*
 * Runs a full import through Program.CreateImportService against a HostSide built from
 * sample/import.json, and unit-tests the pieces it uses: grid placement of points, host offsets by
 * installation type, family file copying and lookup, and matching symbols by name. The test checks
 * that a failed import leaves no families and still lets a later import succeed.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.ValueObjects;
using Stubs;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests;

public class ServiceTests
{
    /// <summary>
    /// Resolved under the test output folder, so the sample folder must be copied there.
    /// ParameterTests.Factory reads the same file.
    /// </summary>
    internal static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "sample", "import.json");

    private static Dimension Mm(double value) => new(value, DimensionUnit.Millimeter);

    [Fact]
    public void Import_LoadsFamiliesDetectsTypesAndPlacesEquipment()
    {
        // The host is built from the same file it then imports, so the model state (spaces,
        // floors, offsets) and the import rows agree.
        var host = new HostSide(Sample);
        Program.CreateImportService(host).Import(Sample);

        Assert.Equal(new[] { "天井カセット形エアコン", "壁付換気扇" }, host.Families.Select(f => f.Name));
        Assert.Equal(new Capacity(2.2, CapacityUnit.Kilowatt), host.Symbols.Single(s => s.Name == "AC-2.2kW").Values["冷房能力"]);
        // Seven instances at 2650, 2200 and 0 mm, the same values CalculateHostOffset gives below
        // for ceiling, wall and floor mounting.
        Assert.Equal(new[] { 2650.0, 2650, 2650, 2650, 2200, 0, 0 }, host.Instances.Select(i => i.Location.Z.InMillimeters));
        Assert.Equal("AC-101", host.Instances[0].Values["機器番号"]);
        Assert.Equal("F-1", host.Instances[^1].Values["マーク"]);
    }

    [Fact]
    public void Import_FailurePartWayRollsBackAndDisposes()
    {
        var host = new HostSide(Sample);
        var broken = Path.Combine(AppContext.BaseDirectory, "sample", "broken.json");

        // broken.json fails part way with NotSupportedException, which Import wraps in
        // InvalidOperationException, and no family is left on the host.
        var ex = Assert.Throws<InvalidOperationException>(() => Program.CreateImportService(host).Import(broken));

        Assert.IsType<NotSupportedException>(ex.InnerException);
        Assert.Empty(host.Families);
        // 破棄されていれば次のトランザクションを開ける
        Program.CreateImportService(host).Import(Sample);
        // Seven is the same instance count the full sample import gives above.
        Assert.Equal(7, host.Instances.Count);
    }

    [Fact]
    public void Import_MissingFileThrowsBeforeTransaction()
    {
        var host = new HostSide();
        // A missing file surfaces as a plain FileNotFoundException, not wrapped as in the
        // broken-file case.
        Assert.Throws<FileNotFoundException>(() => Program.CreateImportService(host).Import("missing.json"));
    }

    [Fact]
    public void DistributeXYEvenly_PlacesPointsAtCellCentres()
    {
        // Six points on a 3000×2000 area give 3 columns × 2 rows of 1000 mm cells. Centres lie 500
        // mm into each cell from the origin (1000, 1000): X 1500/2500/3500, Y 1500/2500. Z becomes
        // 0 even though the origin has 500.
        var points = CoordinateDistributor.DistributeXYEvenly(new Coordinate(Mm(1000), Mm(1000), Mm(500)), new Rectangle(Mm(3000), Mm(2000)), 6);

        Assert.Equal(new[] { (1500.0, 1500.0), (2500, 1500), (3500, 1500), (1500, 2500), (2500, 2500), (3500, 2500) },
            points.Select(p => (p.X.InMillimeters, p.Y.InMillimeters)));
        Assert.All(points, p => Assert.Equal(0, p.Z.InMillimeters));
    }

    /// <summary>
    /// A count of zero gives no points. A long thin area puts all three in one row. Five points on
    /// a square use a 3×2 grid, and on 2400×1000 a 4×2 grid. Every Y stays within the area.
    /// </summary>
    [Theory]
    [InlineData(3000, 3000, 0, 0, 0)]
    [InlineData(10000, 100, 3, 3, 1)]
    [InlineData(3000, 3000, 5, 3, 2)]
    [InlineData(2400, 1000, 5, 4, 2)]
    public void DistributeXYEvenly_ShapesGridToArea(double lengthX, double lengthY, int count, int columns, int rows)
    {
        var points = CoordinateDistributor.DistributeXYEvenly(new Coordinate(Mm(0), Mm(0), Mm(0)), new Rectangle(Mm(lengthX), Mm(lengthY)), count);

        Assert.Equal(count, points.Count);
        Assert.Equal(columns, points.Select(p => p.X).Distinct().Count());
        Assert.Equal(rows, points.Select(p => p.Y).Distinct().Count());
        Assert.All(points, p => Assert.InRange(p.Y.InMillimeters, 0, lengthY));
    }

    [Theory]
    [InlineData(InstallationType.FloorBase, 0)]
    [InlineData(InstallationType.WallBase, 2200)]
    [InlineData(InstallationType.CeilingBase, 2650)]
    public void CalculateHostOffset_UsesOptionOfInstallationType(InstallationType type, double expected)
    {
        var calculator = new HostOffsetCalculator(new HostSide(Sample));
        // With a height of 2700 mm, the sample's options give 0 for floor, 2200 for wall and 2650
        // for ceiling mounting.
        Assert.Equal(expected, calculator.CalculateHostOffset(type, Mm(2700)).InMillimeters);
    }

    [Fact]
    public void CalculateHostOffset_ThrowsWithoutOption()
    {
        // A HostSide created without a file has no offset options, so a lookup for any type
        // throws.
        var calculator = new HostOffsetCalculator(new HostSide());
        Assert.Throws<InvalidOperationException>(() => calculator.CalculateHostOffset(InstallationType.WallBase, Mm(2700)));
    }

    [Fact]
    public void FamilyFileEditor_MakesRawWorkCopyAndProcessedPath()
    {
        var source = Path.Combine(Path.GetTempPath(), "EditorTestFamily.rfa");
        File.WriteAllText(source, "family");
        var editor = new FamilyFileEditor();
        // InitializeWith copies the source file into a raw working copy. Execute returns a
        // same-named path in a Work folder under the temp folder, and Cleanup deletes the raw
        // copy.
        editor.InitializeWith(FamilyFileInfo.Create(source));

        Assert.Equal("family", File.ReadAllText(editor.RawFamilyFile.FetchFilePath()));
        Assert.Equal(Path.Combine(Path.GetTempPath(), "Work", "EditorTestFamily.rfa"), editor.Execute());
        editor.Cleanup();
        Assert.False(File.Exists(editor.RawFamilyFile.FetchFilePath()));
    }

    [Fact]
    public void FamilyFileFactory_SetsAliasAndGivesNullWhenAbsent()
    {
        var host = new HostSide();
        host.ImportCommand(Sample);
        // The host is passed for both constructor arguments. Create sets FamilyName from the DTO's
        // last value, and a category code with no family file gives null.
        var factory = new FamilyFileFactory(host, host);

        Assert.Equal("エアコン", factory.Create(new FamilyFileDto("CAT-AC", "CEILING", 1, "エアコン"))!.FamilyName);
        Assert.Null(factory.Create(new FamilyFileDto("CAT-NONE", "CEILING", 1, "無し")));
    }

    [Fact]
    public void FamilySymbolNameEqualSelector_MatchesNameIgnoringCase()
    {
        // Equals compares the symbol name ignoring case and returns false for null.
        var selector = new FamilySymbolNameEqualSelector("AC-2.2kW");

        Assert.True(selector.Equals(new FamilySymbolEntity("ac-2.2KW", null)));
        Assert.False(selector.Equals(new FamilySymbolEntity("AC-3.6kW", null)));
        Assert.False(selector.Equals(null));
    }
}
