using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// 配置する機器の行
/// </summary>
public record PlotInstanceDto(long SymbolId, int Count, InstallationType InstallationType, IEnumerable<ParameterDto> Parameters);
