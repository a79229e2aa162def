/*
 * Gives a space entity's XY extent as a Rectangle and its XY base point as a Coordinate.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Services.Location
{
    public interface ISpaceBoundingBoxGetter
    {
        Rectangle GetLengthXY(SpaceEntity spaceEntity);
        Coordinate basePointXY(SpaceEntity spaceEntity);
    }
}
