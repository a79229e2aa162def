using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.ValueObjects;
using System;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Location;

/// <summary>
/// 対象位置の座標を計算するサービスクラス
/// </summary>
public static class CoordinateDistributor
{
    #region メソッド
    /// <summary>
    /// 対象配置領域に配列個数分配置の座標を均等に分配する
    /// </summary>
    /// <param name="basePointXY">配置領域の基準点</param>
    /// <param name="rectangle">配置領域</param>
    /// <param name="count">分配する個数</param>
    /// <returns>分配後の座標リスト</returns>
    public static IList<Coordinate> DistributeXYEvenly(Coordinate basePointXY, Rectangle rectangle, int count)
    {
        // Only the XY position is used; Z is dropped, so the points lie on the base plane.
        basePointXY = basePointXY.As2D;
        var basePoints = new List<Coordinate>();
        if (count <= 0)
        {
            return basePoints;
        }

        double xLength = rectangle.LengthX.InMillimeters;
        double yLength = rectangle.LengthY.InMillimeters;
        (int xRowCount, int yRowCount) = GetRowCount(xLength, yLength, count);

        // Each point is placed at the centre of its cell. For example, a length of 3000 mm with 3
        // columns gives a step of 1000 mm and x values of 500, 1500 and 2500.
        double xStepMm = xLength / xRowCount;
        double yStepMm = yLength / yRowCount;

        for (int i = 0; i < count; i++)
        {
            // Points fill the longer row count first. When the grid has more cells than count, the
            // last row is left partly empty.
            double x = xRowCount >= yRowCount ? i % xRowCount : i / yRowCount;
            double y = xRowCount >= yRowCount ? i / xRowCount : i % yRowCount;

            x = (x + 0.5) * xStepMm;
            y = (y + 0.5) * yStepMm;

            basePoints.Add(basePointXY.Shifted(
                new Dimension(x, DimensionUnit.Millimeter),
                new Dimension(y, DimensionUnit.Millimeter),
                null
                ));
        }

        return basePoints;
    }

    /// <param name="xLength">XY平面において比較方向</param>
    /// <param name="yLength">XY平面において比較方向に対し、直行方向</param>
    private static (int XRowCount, int YRowCount) GetRowCount(double xLength, double yLength, int unitCount)
    {
        // Aims for square cells: x * y ≈ count and x / y ≈ xLength / yLength. For example, count 6
        // with 2000 × 1000 mm gives 3.46 × 1.73, which rounds to 3 × 2.
        var xRowCount = Math.Sqrt((unitCount * xLength) / yLength);
        var yRowCount = Math.Sqrt((unitCount * yLength) / xLength);

        // A long thin area gives a single row or column holding every point.
        if (xRowCount < 1)
        {
            return (1, unitCount);
        }
        if (yRowCount < 1)
        {
            return (unitCount, 1);
        }

        var xInt = (int)Math.Round(xRowCount);
        var yInt = (int)Math.Round(yRowCount);

        if (xInt * yInt >= unitCount)
        {
            return (xInt, yInt);
        }

        // When the rounded grid is too small, the axis that lost more to rounding gets one more
        // row, and the other one too when that is still too few. For 5 points in a square,
        // 2.24 × 2.24 rounds to 2 × 2, which becomes 3 × 2.
        if (xRowCount % 1 >= yRowCount % 1)
        {
            return (xInt + 1, (xInt + 1) * yInt >= unitCount ? yInt : yInt + 1);
        }
        return ((yInt + 1) * xInt >= unitCount ? xInt : xInt + 1, yInt + 1);
    }
    #endregion
}
