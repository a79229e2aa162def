/*
 * Returns every EqInstanceDto as a read-only collection, with no filter argument.
 */
using Belnedex.Revit.Domain.Dto;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Queries
{
    public interface IEqInstanceQuery
    {
        IReadOnlyCollection<EqInstanceDto> GetAll();
    }
}
