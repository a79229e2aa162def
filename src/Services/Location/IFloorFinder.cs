/*
 * Declares a floor lookup that lists every floor entity or fetches one by its uid string.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Location
{
    public interface IFloorFinder
    {
        IReadOnlyCollection<FloorEntity> FindAll();
        FloorEntity Find(string uid);
    }
}
