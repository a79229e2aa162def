/*
 * Declares a visitor over two parameter entity types, with one Visit overload for each type.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    public interface IParameterVisitor
    {
        void Visit(DBuiltInParameter parameter);
        void Visit(DSharedParameter parameter);
    }
}
