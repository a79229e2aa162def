using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.FamilySymbol;

public interface IFamilySymbolFinder
{
    /// <summary>
    /// 要素 ID のファミリシンボルを返します。
    /// </summary>
    FamilySymbolEntity FindById(long id);
}
