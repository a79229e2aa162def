/*
 * Exposes one call that returns every parameter DTO in scope as an IEnumerable, with no filter
 * argument.
 */
using Belnedex.Revit.Domain.Dto;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Parameter
{

    /// <summary>
    /// クリア対象のFamilyパラメータ引き渡すサービスのインターフェース
    /// </summary>
    public interface IClearFamilyParameterFinder
    {
        IEnumerable<ParameterDto> FindAll();
    }
}
