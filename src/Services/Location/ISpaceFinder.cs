/*
 * Declares a space lookup that lists every space entity or fetches one by its uid string.
 */
using Belnedex.Revit.Domain.Entities;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Location
{
    public interface ISpaceFinder
    {
        IReadOnlyCollection<SpaceEntity> FindAll();
        SpaceEntity Find(string uid);
    }
}
