/*
 * Builds an instance value map from the parameters that must be set on a family instance. A
 * visited symbol parameter whose definition id matches a pending parameter of the same kind stores
 * that pending value under the visited parameter's Revit id. Reading ValueMap reports any pending
 * parameter left unmatched.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.Parameter;

public class InstanceParameterValueMapVisitor : IParameterVisitor
{
    #region フィールド
    private readonly Action<string> _onError;
    private readonly FamilyInstanceValueMap _valueMap;
    private readonly ISet<DParameter> _uncheckedInstParameters;
    #endregion

    #region プロパティ
    public FamilyInstanceValueMap ValueMap
    {
        get
        {
            // Only the first unmatched name is reported, once per read of the property, and the
            // map is still returned; a null onError reports nothing.
            if (_uncheckedInstParameters.Count > 0)
            {
                var uncheckedInstParam = _uncheckedInstParameters.First();
                _onError?.Invoke($"セット対象のパラメータがシンボルにない: {uncheckedInstParam.Name}");
            }

            return _valueMap;
        }
    }
    #endregion

    #region コンストラクタ
    public InstanceParameterValueMapVisitor(ISet<DParameter> instParameters, Action<string> onError)
    {
        _onError = onError;
        _valueMap = new FamilyInstanceValueMap(null);
        // Virtual definitions and parameters not added to the instance are dropped, so they never
        // need a match.
        _uncheckedInstParameters = instParameters
            .Where(p => !p.Definition.IsVirtual)
            .Where(p => p.AddMode == AddMode.FamilyInstance)
            .ToHashSet();
    }
    #endregion

    #region メソッド
    public void Visit(DBuiltInParameter parameter)
    {
        var complete = _uncheckedInstParameters.FirstOrDefault(p => p.Definition.Id == parameter.Definition.Id);
        // A built-in visit consumes only a built-in pending parameter, and removing it stops a
        // later visit with the same id from overwriting the entry.
        if (complete is DBuiltInParameter biParam)
        {
            _uncheckedInstParameters.Remove(complete);
            _valueMap[parameter.RevitId.Value] = biParam.Value;
        }
    }

    public void Visit(DSharedParameter parameter)
    {
        var complete = _uncheckedInstParameters.FirstOrDefault(p => p.Definition.Id == parameter.Definition.Id);
        if (complete is DSharedParameter sParam)
        {
            _uncheckedInstParameters.Remove(complete);
            _valueMap[parameter.RevitId.Value] = sParam.Value;
        }
    }
    #endregion
}
