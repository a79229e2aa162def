/*
 * Works out which shared parameters a family still lacks. The constructor splits the shared
 * entries of the set parameters into virtual ones, which are always treated as needed, and
 * non-virtual ones, which stay pending until visited. Each visited shared parameter clears the
 * pending entry with the same definition Id. DispatchEvents, called after visiting, passes the
 * virtual entries plus any unvisited ones to NeededParameterHandler. Entries of other DParameter
 * types are ignored.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Events;
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    /// <summary>
    /// パラメータ準備用の訪問者を表します。
    /// </summary>
    public class PrepareParameterVisitor : IParameterVisitor
    {
        private readonly ISet<DSharedParameter> _neededParameters;
        private readonly ISet<DSharedParameter> _uncheckedParameters;
        /// <summary>
        /// 必要なパラメータが無い場合にハンドラーを取得または設定します。
        /// </summary>
        public INeededParameterHandler NeededParameterHandler { get; set; }

        /// <summary>
        /// <see cref="PrepareParameterVisitor"/> のインスタンスを生成します。
        /// </summary>
        /// <param name="setParameters">セットパラメータ。</param>
        public PrepareParameterVisitor(ISet<DParameter> setParameters)
        {
            // Example: with A virtual and B and C non-virtual, needed starts as {A} and unchecked
            // as {B, C}.
            _neededParameters = new HashSet<DSharedParameter>(setParameters.OfType<DSharedParameter>().Where(p => p.Definition.IsVirtual));
            _uncheckedParameters = new HashSet<DSharedParameter>(setParameters.OfType<DSharedParameter>().Where(p => !p.Definition.IsVirtual));
        }

        /// <summary>
        /// 組み込みパラメータを訪問する際に呼び出されます。
        /// </summary>
        /// <param name="parameter">組み込みパラメータ。</param>
        public void Visit(DBuiltInParameter parameter)
        {
        }

        /// <summary>
        /// 共有パラメータを訪問する際に呼び出されます。
        /// </summary>
        /// <param name="parameter">共有パラメータ。</param>
        public void Visit(DSharedParameter parameter)
        {
            // Entries are matched by definition Id, not by object equality; visiting B in the
            // example leaves unchecked as {C}.
            var sharedParameter = _uncheckedParameters.FirstOrDefault(p => p.Definition.Id == parameter.Definition.Id);
            if (sharedParameter != null)
            {
                _uncheckedParameters.Remove(sharedParameter);
            }
        }

        /// <summary>
        /// イベントをディスパッチします。
        /// </summary>
        /// <param name="dFamily">ファミリーエンティティ。</param>
        /// <returns>再配置されたファミリーエンティティ。</returns>
        public FamilyEntity DispatchEvents(FamilyEntity dFamily)
        {
            // Without a handler, nothing is merged or reported and the family comes back
            // unchanged.
            if (NeededParameterHandler == null)
            {
                return dFamily;
            }
            // UnionWith changes the field itself, so in the example needed becomes {A, C}; a
            // second call keeps adding to the same set.
            _neededParameters.UnionWith(_uncheckedParameters);
            if (_neededParameters.Count == 0)
            {
                return dFamily;
            }
            // The caller receives the family entity the handler returns, in place of the one
            // passed in.
            dFamily = NeededParameterHandler.Handle(dFamily, _neededParameters);
            return dFamily;
        }
    }
}
