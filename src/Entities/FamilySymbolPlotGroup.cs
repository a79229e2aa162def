using Belnedex.Revit.Domain.ValueObjects;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// 一つの設置先 (スペースまたはフロアの UID) に配置するシンボルのまとまり
/// </summary>
public record FamilySymbolPlotGroup(FamilySymbolEntity Symbol, string InstallationUid, int Count, Dimension HostOffset, ISet<DParameter> Parameters);
