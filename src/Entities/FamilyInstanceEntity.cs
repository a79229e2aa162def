using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// 配置されたファミリインスタンスと、その上に書き込むパラメータ
/// </summary>
public record FamilyInstanceEntity(DElementId RevitId, FamilySymbolEntity Symbol, ISet<DParameter> Parameters);
