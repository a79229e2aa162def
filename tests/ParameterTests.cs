/*
 * Tests the parameter side of the domain. ParameterFactory turns import rows into typed
 * parameters, UnitStringVOMapper reads unit strings into value objects, and three visitors
 * compare, collect or map parameters. Row and Param build inputs, Factory loads definitions from
 * the sample import, and Handler records what a visitor dispatches. The visitor tests call in a
 * fixed order: Accept for each found parameter, then CheckForMissingParameters, then
 * DispatchEvents or ValueMap.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Events;
using Belnedex.Revit.Domain.Events.Parameter;
using Belnedex.Revit.Domain.Logics;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.ValueObjects;
using Stubs;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests;

public class ParameterTests
{
    private const string CapacityKey = "0b6c1d5e-1c2a-4f3e-9a61-000000000001";

    /// <summary>
    /// Builds an import row with AddMode.FamilySymbol, the shape that both ParameterFactory.Create
    /// and UnitStringVOMapper.Convert accept.
    /// </summary>
    private static ParameterDto Row(ParameterType type, string key, string value)
        => new(new ParameterKeyTypeInfo(type, key), value, AddMode.FamilySymbol);

    /// <summary>
    /// Uses the key as both the definition name and the key, with data type Text, so tests can find
    /// parameters by either. Any type other than BuiltIn, Unknown included, gives a
    /// DSharedParameter.
    /// </summary>
    private static DParameter Param(ParameterType type, string key, object value, AddMode mode = AddMode.FamilySymbol, long id = -1, bool isVirtual = false)
    {
        var definition = new Definition(key, key, ParameterDataType.Text, isVirtual);
        var info = new ParameterKeyTypeInfo(type, key);
        return type == ParameterType.BuiltIn
            ? new DBuiltInParameter(new DElementId(id), definition, info, value, mode)
            : new DSharedParameter(new DElementId(id), definition, info, value, mode);
    }

    /// <summary>
    /// Uses a new HostSide on each call, filled from ServiceTests.Sample through ImportCommand, so
    /// every Create call works on definitions read fresh from that file.
    /// </summary>
    private static ParameterFactory Factory()
    {
        var host = new HostSide();
        host.ImportCommand(ServiceTests.Sample);
        return new ParameterFactory(host.BuiltInDefinitions, host.SharedDefinitions);
    }

    /// <summary>
    /// Implements both handler interfaces and only stores the container or set it is given,
    /// returning the entity unchanged, so a test can inspect what the visitor passed on.
    /// </summary>
    private class Handler : IDetectParameterEventHandler<DetectParameterEventsContainer>, INeededParameterHandler
    {
        public DetectParameterEventsContainer? Events;
        public ISet<DSharedParameter>? Needed;

        public FamilySymbolEntity Handle(FamilySymbolEntity familySymbol, DetectParameterEventsContainer events)
        {
            Events = events;
            return familySymbol;
        }

        public FamilyEntity Handle(FamilyEntity family, ISet<DSharedParameter> neededParameters)
        {
            Needed = neededParameters;
            return family;
        }
    }

    [Fact]
    public void Create_BuildsTypedParameterFromRow()
    {
        // "2.2kW" comes back as a Capacity named 冷房能力, so the sample must give CapacityKey a
        // capacity-typed shared definition. The built-in MARK value stays plain text.
        var shared = Factory().Create(Row(ParameterType.Shared, CapacityKey, "2.2kW"));
        var builtIn = Factory().Create(Row(ParameterType.BuiltIn, "MARK", "F-1"));

        Assert.IsType<DSharedParameter>(shared);
        Assert.Equal(new Capacity(2.2, CapacityUnit.Kilowatt), shared.Value);
        Assert.Equal("冷房能力", shared.Name);
        Assert.IsType<DBuiltInParameter>(builtIn);
        Assert.Equal("F-1", builtIn.Value);
    }

    /// <summary>
    /// Both failed lookups throw NotSupportedException. The built-in message is checked with the
    /// key "NONE" included, the shared one only up to its fixed text.
    /// </summary>
    [Theory]
    [InlineData(ParameterType.BuiltIn, "組込みパラメータ定義の取得に失敗 NONE")]
    [InlineData(ParameterType.Shared, "共有パラメータ定義の取得に失敗")]
    public void Create_FailedLookupIsNotSupported(ParameterType type, string message)
    {
        var ex = Assert.Throws<NotSupportedException>(() => Factory().Create(Row(type, "NONE", "1")));
        Assert.Contains(message, ex.Message);
    }

    [Fact]
    public void Create_UnknownKeyTypeIsOutOfRange()
    {
        // The key MARK resolves in the built-in case, so this throw comes from
        // ParameterType.Unknown itself, which is neither built-in nor shared.
        Assert.Throws<ArgumentOutOfRangeException>(() => Factory().Create(Row(ParameterType.Unknown, "MARK", "1")));
    }

    /// <summary>
    /// Each entry is a string, a target type and the value expected back. A unit may follow the
    /// number with or without a space, Text keeps the string unchanged, and Integer and Number give
    /// an int and a double.
    /// </summary>
    public static TheoryData<string, ParameterDataType, object> Conversions => new()
    {
        { "天井", ParameterDataType.Text, "天井" },
        { "3", ParameterDataType.Integer, 3 },
        { "1.5", ParameterDataType.Number, 1.5 },
        { "1200 mm", ParameterDataType.Dimension, new Dimension(1200, DimensionUnit.Millimeter) },
        { "2.2kW", ParameterDataType.Capacity, new Capacity(2.2, CapacityUnit.Kilowatt) },
        { "3 m3/min", ParameterDataType.FlowVolume, new FlowVolume(3, FlowVolumeUnit.CubicMetersPerMinute) },
        { "60Hz", ParameterDataType.Frequency, new Frequency(60, FrequencyUnit.Hertz) },
        { "200 V", ParameterDataType.Voltage, new Voltage(200, VoltageUnit.Volt) },
        { "25kg", ParameterDataType.Weight, new Weight(25, WeightUnit.Kilogram) },
    };

    [Theory]
    [MemberData(nameof(Conversions))]
    public void Convert_ReadsUnitStringIntoValue(string value, ParameterDataType type, object expected)
    {
        // The target data type is passed separately from the row, so the row's key "K" has no
        // effect on the result.
        Assert.Equal(expected, UnitStringVOMapper.Convert(Row(ParameterType.Shared, "K", value), type));
    }

    /// <summary>
    /// "2.2 kWh" has a number but a unit that Capacity does not accept, so it gives InvalidUnit.
    /// "abc" has no number, so it gives InvalidValue. Each message is compared exactly.
    /// </summary>
    [Theory]
    [InlineData("2.2 kWh", ParameterDataType.Capacity, VOMessage.InvalidUnit)]
    [InlineData("abc", ParameterDataType.Number, VOMessage.InvalidValue)]
    public void Convert_RefusesUnknownUnitOrNoNumber(string value, ParameterDataType type, string message)
    {
        var ex = Assert.Throws<ArgumentException>(() => UnitStringVOMapper.Convert(Row(ParameterType.Shared, "K", value), type));
        Assert.Equal(message, ex.Message);
    }

    [Fact]
    public void DetectParameterVisitor_DispatchesDifferencesToHandler()
    {
        var handler = new Handler();
        var visitor = new DetectParameterVisitor(new[]
        {
            Param(ParameterType.BuiltIn, "MARK", "A"),
            Param(ParameterType.Shared, "CAP", new Capacity(2.2, CapacityUnit.Kilowatt)),
            Param(ParameterType.Shared, "FLOW", new FlowVolume(5, FlowVolumeUnit.CubicMetersPerMinute)),
        }) { ParameterEventsHandler = handler };

        // Trace: MARK is found as "B" but expected as "A", giving one ValueChanging event that
        // carries the expected "A". CAP is equal and raises no event. EXTRA was never expected and
        // goes to ExcessFound. FLOW is never visited, so CheckForMissingParameters records it in
        // NotExists. DispatchEvents then hands the container to the handler.
        Param(ParameterType.BuiltIn, "MARK", "B").Accept(visitor);
        Param(ParameterType.Shared, "CAP", new Capacity(2.2, CapacityUnit.Kilowatt)).Accept(visitor);
        Param(ParameterType.BuiltIn, "EXTRA", "x").Accept(visitor);
        visitor.CheckForMissingParameters();
        visitor.DispatchEvents(new FamilySymbolEntity("T", null));

        Assert.Equal("A", Assert.Single(handler.Events!.ValueChanging).Value);
        Assert.Equal("EXTRA", Assert.Single(handler.Events.ExcessFound).KeyTypeInfo.Key);
        Assert.Equal("FLOW", Assert.Single(handler.Events.NotExists).KeyTypeInfo.Key);
    }

    [Fact]
    public void DetectParameterVisitor_MissingBuiltInThrows()
    {
        // A missing built-in parameter makes CheckForMissingParameters throw, whereas the missing
        // shared FLOW in the test above only became a NotExists event.
        var visitor = new DetectParameterVisitor(new[] { Param(ParameterType.BuiltIn, "MARK", "A") });
        Assert.Throws<InvalidOperationException>(visitor.CheckForMissingParameters);
    }

    [Fact]
    public void DetectParameterVisitor_WithoutHandlerReturnsSymbolAsItWas()
    {
        // No ParameterEventsHandler is set and the unvisited shared CAP does not throw, so
        // DispatchEvents returns the very symbol instance it was given.
        var visitor = new DetectParameterVisitor(new[] { Param(ParameterType.Shared, "CAP", "1") });
        var symbol = new FamilySymbolEntity("T", null);
        visitor.CheckForMissingParameters();
        Assert.Same(symbol, visitor.DispatchEvents(symbol));
    }

    [Fact]
    public void PrepareParameterVisitor_HandsOnSharedParametersStillNeeded()
    {
        var handler = new Handler();
        // The expected set holds a shared parameter that is visited, one that is not, a virtual
        // one and a built-in one.
        var visitor = new PrepareParameterVisitor(new HashSet<DParameter>
        {
            Param(ParameterType.Shared, "VISITED", "1"),
            Param(ParameterType.Shared, "UNVISITED", "1"),
            Param(ParameterType.Shared, "VIRTUAL", "1", isVirtual: true),
            Param(ParameterType.BuiltIn, "MARK", "1"),
        }) { NeededParameterHandler = handler };

        // A visit removes VISITED even though its value differs. The unvisited built-in MARK is
        // left out, while the virtual one stays needed. Names are sorted because set order is not
        // fixed.
        Param(ParameterType.Shared, "VISITED", "2").Accept(visitor);
        visitor.DispatchEvents(new FamilyEntity("F", null));

        Assert.Equal(new[] { "UNVISITED", "VIRTUAL" }, handler.Needed!.Select(p => p.Name).Order());
    }

    [Fact]
    public void InstanceParameterValueMapVisitor_KeysValuesByFoundIdsAndReportsMissing()
    {
        var errors = new List<string>();
        // Every error message is appended to the errors list through the callback.
        var visitor = new InstanceParameterValueMapVisitor(new HashSet<DParameter>
        {
            Param(ParameterType.Shared, "NO", "AC-101", AddMode.FamilyInstance),
            Param(ParameterType.BuiltIn, "MARK", "F-1", AddMode.FamilyInstance),
        }, errors.Add);

        // The found NO carries id 42 and an empty value. The map is keyed by the found id and
        // holds the expected "AC-101". Once ValueMap has been read, the unvisited MARK has been
        // reported by its key.
        Param(ParameterType.Shared, "NO", "", AddMode.FamilyInstance, id: 42).Accept(visitor);

        var map = visitor.ValueMap;

        Assert.Equal(new KeyValuePair<long, object>(42, "AC-101"), Assert.Single(map));
        Assert.Equal("セット対象のパラメータがシンボルにない: MARK", Assert.Single(errors));
    }
}
