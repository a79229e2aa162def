using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.UseCases
{
    /// <summary>
    /// ファミリーパラメータのユースケースのインターフェースを表します。
    /// </summary>
    public interface IPrepareFamilyParametersUseCase
    {
        /// <summary>
        /// 実行を行います。
        /// </summary>
        /// <param name="dFamily">ファミリーエンティティ。</param>
        /// <param name="setParameters">セットパラメータ。</param>
        /// <returns>ファミリーエンティティ。</returns>
        FamilyEntity Execute(FamilyEntity dFamily, ISet<DParameter> setParameters);
    }
}
