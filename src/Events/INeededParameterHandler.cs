/*
 * Lets a handler bring a family up to the shared parameters it needs and return the updated
 * family.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Events;

public interface INeededParameterHandler
{
    /// <summary>
    /// ファミリに必要な共有パラメータを処理し、処理後のファミリを返します。
    /// </summary>
    FamilyEntity Handle(FamilyEntity family, ISet<DSharedParameter> neededParameters);
}
