/*
 * Builds the placement groups for one space or floor. It reads the equipment rows for that
 * installation UID and resolves each row's symbol by ID. It computes the height offset from the
 * row's installation type and the area's ceiling height, and turns each parameter row into a
 * DParameter. Spaces and floors share the private Create and differ only in which entity supplies
 * the UID and ceiling. Each row yields one group, so two rows for the same symbol give two groups.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.Domain.ValueObjects;
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.FamilyInstance;

/// <summary>
/// 設置先ごとの配置行から配置グループを作ります。
/// </summary>
public class SymbolPlotGroupFactory
{
    #region フィールド
    private readonly IFamilySymbolFinder _familySymbolFinder;
    private readonly IPlotInstancesQuery _plotInstancesQuery;
    private readonly IHostOffsetCalculator _hostOffsetCalculator;
    private readonly ParameterFactory _parameterFactory;
    #endregion

    #region コンストラクタ
    public SymbolPlotGroupFactory(
        IFamilySymbolFinder familySymbolFinder,
        IPlotInstancesQuery plotInstancesQuery,
        IHostOffsetCalculator hostOffsetCalculator,
        ParameterFactory parameterFactory)
    {
        _familySymbolFinder = familySymbolFinder;
        _plotInstancesQuery = plotInstancesQuery;
        _hostOffsetCalculator = hostOffsetCalculator;
        _parameterFactory = parameterFactory;
    }
    #endregion

    #region メソッド
    public IReadOnlyList<FamilySymbolPlotGroup> CreateBySpace(SpaceEntity space) => Create(space.Uid, space.CeilingHeight);

    public IReadOnlyList<FamilySymbolPlotGroup> CreateByFloor(FloorEntity floor) => Create(floor.Uid, floor.CeilingHeight);

    /// <summary>
    /// ToList runs the finder, calculator and parameter factory once per row here, not on every
    /// enumeration. An installation with no rows gives an empty list. ToHashSet keeps parameters by
    /// reference, so identical rows are not merged.
    /// </summary>
    private IReadOnlyList<FamilySymbolPlotGroup> Create(string installationUid, Dimension ceilingHeight)
        => _plotInstancesQuery.GetPlotInstances(installationUid)
            .Select(dto => new FamilySymbolPlotGroup(
                _familySymbolFinder.FindById(dto.SymbolId),
                installationUid,
                dto.Count,
                _hostOffsetCalculator.CalculateHostOffset(dto.InstallationType, ceilingHeight),
                dto.Parameters.Select(_parameterFactory.Create).ToHashSet()))
            .ToList();
    #endregion
}
