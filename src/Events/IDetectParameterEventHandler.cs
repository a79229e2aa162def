/*
 * Lets a handler apply detected parameter differences of event type T to a symbol and return the
 * result.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Events;

public interface IDetectParameterEventHandler<T>
{
    /// <summary>
    /// 検出したパラメータの差分を処理し、処理後のシンボルを返します。
    /// </summary>
    FamilySymbolEntity Handle(FamilySymbolEntity familySymbol, T events);
}
