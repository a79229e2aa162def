using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Family;

public interface IFamilyFinder
{
    /// <summary>
    /// 要素 ID のファミリを返します。
    /// </summary>
    FamilyEntity FindById(long id);
}
