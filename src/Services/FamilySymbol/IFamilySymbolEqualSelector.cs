using Belnedex.Revit.Domain.Entities;
using System;

namespace Belnedex.Revit.Domain.Services.FamilySymbol;

/// <summary>
/// ファミリシンボルを識別するセレクタ
/// </summary>
public interface IFamilySymbolEqualSelector : IEquatable<FamilySymbolEntity>
{
}
