/*
 * Supplies the import options, including the offsets for each installation type.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Repositories;

public interface IOptionEntityRepository
{
    /// <summary>
    /// 取込オプションを返します。
    /// </summary>
    OptionEntity Find();
}
