/*
 * Takes a family, an equality selector over family symbols and the parameters to set, and returns
 * one family symbol entity.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.UseCases
{

    public interface IDetectNewFamilySymbolUseCase
    {
        FamilySymbolEntity Execute(FamilyEntity family, IFamilySymbolEqualSelector selector, IEnumerable<DParameter> setParameters);
    }
}
