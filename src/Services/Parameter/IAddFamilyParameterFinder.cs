/*
 * Selects parameter DTOs by an integer category code and returns them as a plain IEnumerable
 * rather than a sized collection.
 */
using Belnedex.Revit.Domain.Dto;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    /// <summary>
    /// パラメータ追加対象のFamilyパラメータ引き渡すサービスのインターフェース
    /// </summary>
    public interface IAddFamilyParameterFinder
    {
        IEnumerable<ParameterDto> FindByCategoryCode(int categoryCode);
    }
}
