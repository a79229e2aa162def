/*
 * All three event kinds share one shape: a parameter key and a value. Only the class tells which
 * difference was found, so handlers tell them apart by type.
 */
using Belnedex.Revit.Domain.ValueObjects;
using System;

namespace Belnedex.Revit.Domain.Events.Parameter;

/// <summary>
/// パラメータの差分イベントの基底
/// </summary>
public abstract class ParameterEventArgs(ParameterKeyTypeInfo keyTypeInfo, object value) : EventArgs
{
    #region プロパティ
    public ParameterKeyTypeInfo KeyTypeInfo { get; } = keyTypeInfo;
    /// <summary>
    /// The meaning depends on the subclass. For a value change it is the value the parameter should
    /// take.
    /// </summary>
    public object Value { get; } = value;
    #endregion
}

/// <summary>
/// 期待したパラメータが無い
/// </summary>
public class ParameterNotExistsEventArgs(ParameterKeyTypeInfo keyTypeInfo, object value) : ParameterEventArgs(keyTypeInfo, value);

/// <summary>
/// パラメータの値が期待した値 (Value) に変わる
/// </summary>
public class ParameterValueChangingEventArgs(ParameterKeyTypeInfo keyTypeInfo, object value) : ParameterEventArgs(keyTypeInfo, value);

/// <summary>
/// 期待していないパラメータがある
/// </summary>
public class ParameterExcessFoundEventArgs(ParameterKeyTypeInfo keyTypeInfo, object value) : ParameterEventArgs(keyTypeInfo, value);
