/*
 * Returns every detect family symbol DTO as an IEnumerable, with no filter argument.
 */
using Belnedex.Revit.Domain.Dto;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Queries
{
    public interface IDetectSymbolQuery
    {
        IEnumerable<DetectFamilySymbolDto> GetAllDetectSymbols();
    }
}
