using Belnedex.Revit.Domain.Services.FamilySymbol;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// 検出するファミリシンボルの行
/// </summary>
public record DetectFamilySymbolDto(long FamilyId, string SpecUid, IFamilySymbolEqualSelector SymbolSelector, IEnumerable<ParameterDto> Parameters);
