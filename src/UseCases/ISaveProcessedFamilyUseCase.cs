/*
 * Takes a FamilyFileInfo and the parameters to set, and returns a FamilyFileInfo as its result.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.UseCases
{
    public interface ISaveProcessedFamilyUseCase
    {
        FamilyFileInfo Execute(FamilyFileInfo familyFileInfo, IEnumerable<DParameter> setParameters);
    }
}
