namespace Belnedex.Revit.Domain.Dto;

/// <summary>
/// 機器インスタンス
/// </summary>
public record EqInstanceDto;
