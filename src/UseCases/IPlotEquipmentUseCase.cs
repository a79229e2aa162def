/*
 * Takes FamilySymbolPlotGroup items and returns a read-only list of family instance entities.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.UseCases
{
    public interface IPlotEquipmentUseCase
    {
        IReadOnlyList<FamilyInstanceEntity> Execute(IEnumerable<FamilySymbolPlotGroup> plotGroups);
    }
}
