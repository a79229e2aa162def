/*
 * Maps a list of coordinates plus a space entity to a coordinate list, which the method name calls
 * the points out of that space.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Location
{
    public interface IPointsOutofSpaceGetter
    {
        IList<Coordinate> GetPointsOutOfSpace(IList<Coordinate> points, SpaceEntity space);
    }
}
