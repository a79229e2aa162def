/*
 * Writes parameters onto a given read-only list of family instance entities and returns nothing.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.UseCases
{
    public interface IWriteInstanceParametersUseCase
    {
        void Execute(IReadOnlyList<FamilyInstanceEntity> familyInstances);
    }
}
