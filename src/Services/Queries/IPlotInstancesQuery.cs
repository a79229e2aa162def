/*
 * Returns the plot instance DTOs for one installation uid as a read-only collection.
 */
using Belnedex.Revit.Domain.Dto;
using System.Collections.Generic;

namespace Belnedex.Revit.Domain.Services.Queries
{
    public interface IPlotInstancesQuery
    {
        IReadOnlyCollection<PlotInstanceDto> GetPlotInstances(string installationUid);
    }
}
