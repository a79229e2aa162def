/*
 * Turns an installation type and a ceiling height Dimension into a host offset Dimension.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.ValueObjects;

namespace Belnedex.Revit.Domain.Services.Location
{
    public interface IHostOffsetCalculator
    {
        Dimension CalculateHostOffset(InstallationType installationType, Dimension ceilingHeight);
    }
}
