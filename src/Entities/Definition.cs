namespace Belnedex.Revit.Domain.Entities;

/// <summary>
/// パラメータ定義 (Id は組込みパラメータ名または共有パラメータの GUID)
/// </summary>
public record Definition(string Id, string Name, ParameterDataType ParameterDataType, bool IsVirtual);
