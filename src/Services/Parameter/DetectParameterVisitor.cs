/*
 * Compares a family symbol's actual parameters with an expected set and queues the differences as
 * events. Each expected parameter starts unseen, and each Visit call marks a match and queues
 * value-change or excess events. CheckForMissingParameters must run after all visits: it throws
 * for unseen built-in parameters and queues events for unseen shared ones. DispatchEvents then
 * groups the queued events by type for the handler, which may return a changed symbol.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Events;
using Belnedex.Revit.Domain.Events.Parameter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.Parameter;

public class DetectParameterVisitor : IParameterVisitor
{
    #region フィールド
    private readonly Dictionary<DBuiltInParameter, bool> _expBIParameters;
    private readonly Dictionary<DSharedParameter, bool> _expSharedParameters;
    private readonly ICollection<EventArgs> _pendingEvents = new List<EventArgs>();
    #endregion

    #region プロパティ
    public IDetectParameterEventHandler<DetectParameterEventsContainer> ParameterEventsHandler { get; set; }
    #endregion

    #region コンストラクタ
    public DetectParameterVisitor(IEnumerable<DParameter> expectedParameters)
    {
        var biParams = expectedParameters.OfType<DBuiltInParameter>();
        var sharedParams = expectedParameters.OfType<DSharedParameter>();

        // ToDictionary throws if two expected parameters are equal as keys, and the false flag
        // means not yet seen.
        _expBIParameters = biParams.ToDictionary(p => p, p => false);
        _expSharedParameters = sharedParams.ToDictionary(p => p, p => false);
    }
    #endregion

    #region メソッド
    public void Visit(DBuiltInParameter parameter)
    {
        // Matching uses KeyTypeInfo rather than key equality, and only the first expected entry
        // with that key type is marked.
        var expBuiltinParameter = _expBIParameters.Keys.FirstOrDefault(p => p.KeyTypeInfo == parameter.KeyTypeInfo);
        if (expBuiltinParameter is null)
        {
            // An unexpected built-in parameter is recorded with its actual value.
            _pendingEvents.Add(new ParameterExcessFoundEventArgs(
                parameter.KeyTypeInfo, parameter.Value));
            return;
        }
        _expBIParameters[expBuiltinParameter] = true;

        // Static object.Equals treats two nulls as equal, and the event carries the expected value
        // rather than the actual one.
        if (!Equals(expBuiltinParameter.Value, parameter.Value))
        {
            _pendingEvents.Add(new ParameterValueChangingEventArgs(
                parameter.KeyTypeInfo, expBuiltinParameter.Value));
        }
    }

    public void Visit(DSharedParameter parameter)
    {
        var expSharedParameter = _expSharedParameters.Keys.FirstOrDefault(p => p.KeyTypeInfo == parameter.KeyTypeInfo);
        if (expSharedParameter is null)
        {
            // An unexpected shared parameter is ignored, with no excess event, unlike a built-in
            // one.
            return;
        }
        _expSharedParameters[expSharedParameter] = true;

        if (!Equals(expSharedParameter.Value, parameter.Value))
        {
            _pendingEvents.Add(new ParameterValueChangingEventArgs(
                parameter.KeyTypeInfo, expSharedParameter.Value));
        }
    }

    public void CheckForMissingParameters()
    {
        // Any unseen built-in parameter aborts with their count, while unseen shared ones only
        // become events.
        var notExistCount = _expBIParameters.Where(p => !p.Value).Count();
        if (notExistCount > 0)
        {
            throw new InvalidOperationException($"{notExistCount}個の組込パラメータが見つかりませんでした");
        }

        foreach (var notExistParameter in _expSharedParameters
            .Where(p => !p.Value)
            .Select(p => new ParameterNotExistsEventArgs(p.Key.KeyTypeInfo, p.Key.Value)))
        {
            _pendingEvents.Add(notExistParameter);
        }
    }

    public FamilySymbolEntity DispatchEvents(FamilySymbolEntity dFamilySymbol)
    {
        // Without a handler the symbol comes back unchanged and the events stay queued.
        if (ParameterEventsHandler is null)
        {
            return dFamilySymbol;
        }

        var container = new DetectParameterEventsContainer(
            _pendingEvents.OfType<ParameterNotExistsEventArgs>(),
            _pendingEvents.OfType<ParameterValueChangingEventArgs>(),
            _pendingEvents.OfType<ParameterExcessFoundEventArgs>()
            );

        return ParameterEventsHandler.Handle(dFamilySymbol, container);

    }

    /// <summary>
    /// Returns a copy, so later Visit calls do not change a list already handed out.
    /// </summary>
    public IReadOnlyList<EventArgs> GetPendingEvents() => _pendingEvents.ToList().AsReadOnly();
    #endregion
}
