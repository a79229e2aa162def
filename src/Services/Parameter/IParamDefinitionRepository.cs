/*
 * Resolves a parameter DTO to its Definition entity through a single Find call.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    public interface IParamDefinitionRepository
    {
        Definition Find(ParameterDto dto);
    }
}
