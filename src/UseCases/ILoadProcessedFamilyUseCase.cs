/*
 * Turns a FamilyFileInfo into a FamilyEntity in a single Execute call.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.UseCases
{
    public interface ILoadProcessedFamilyUseCase
    {
        FamilyEntity Execute(FamilyFileInfo familyFileInfo);
    }
}
