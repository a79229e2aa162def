/*
 * Turns a parameter DTO into a built-in or shared domain parameter. The key type from the DTO's
 * parameter type picks which definition repository to search, and the DTO's value is converted to
 * the found definition's data type. The result carries DElementId.Unknown as its id. It never
 * returns null: failures throw.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Logics;
using Belnedex.Revit.Domain.ValueObjects;
using System;
using System.Text;

namespace Belnedex.Revit.Domain.Services.Parameter;

/// <summary>
/// パラメータ定義取得に特化したFactory
/// </summary>
public class ParameterFactory
{
    #region フィールド
    private readonly IParamDefinitionRepository _builtinParamDefinitionRepository;
    private readonly IParamDefinitionRepository _sharedParamDefinitionRepository;
    #endregion

    #region コンストラクタ
    public ParameterFactory(
        IParamDefinitionRepository builtinParamDefinitionRepository,
        IParamDefinitionRepository sharedParamDefinitionRepository)
    {
        _builtinParamDefinitionRepository = builtinParamDefinitionRepository;
        _sharedParamDefinitionRepository = sharedParamDefinitionRepository;
    }
    #endregion

    #region メソッド
    public DParameter Create(ParameterDto dto)
    {
        var sb = new StringBuilder();

        Definition? parameterDef = null;
        // Unknown and unlisted key types throw ArgumentOutOfRangeException, and a Family key type
        // goes straight to NotSupportedException with no message text appended.
        switch (dto.ParameterType.GetKeyType())
        {
            case ParameterKeyTypes.BuiltIn:
                parameterDef = _builtinParamDefinitionRepository.Find(dto);
                if (parameterDef is not null)
                {
                    // The conversion needs the definition's data type, so it can only follow a
                    // successful lookup.
                    var converted = UnitStringVOMapper.Convert(dto, parameterDef.ParameterDataType);
                    return new DBuiltInParameter(
                        DElementId.Unknown,
                        parameterDef,
                        dto.ParameterType,
                        converted,
                        dto.AddTarget);
                }
                sb.AppendLine($"組込みパラメータ定義の取得に失敗 {dto.BIPKey}");
                // A failed lookup jumps to the Family case, which throws NotSupportedException
                // carrying the collected message with the DTO's built-in key.
                goto case ParameterKeyTypes.Family;

            case ParameterKeyTypes.Shared:
                parameterDef = _sharedParamDefinitionRepository.Find(dto);
                if (parameterDef is not null)
                {
                    var converted = UnitStringVOMapper.Convert(dto, parameterDef.ParameterDataType);
                    return new DSharedParameter(
                        DElementId.Unknown,
                        parameterDef,
                        dto.ParameterType,
                        converted,
                        dto.AddTarget);
                }
                sb.AppendLine("共有パラメータ定義の取得に失敗.");
                // A failed shared lookup also ends in NotSupportedException, whose message names
                // the shared definition failure.
                goto case ParameterKeyTypes.Family;

            case ParameterKeyTypes.Unknown:
            default:
                throw new ArgumentOutOfRangeException("パラメータの種類が不明です");

            case ParameterKeyTypes.Family:
                throw new NotSupportedException(sb.ToString());
        }
    }
    #endregion
}
