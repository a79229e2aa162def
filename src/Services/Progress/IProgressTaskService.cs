/*
 * Runs an async task that takes an untyped parameter object, a progress reporter and a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belnedex.Revit.Domain.Services.Progress
{
    public interface IProgressTaskService
    {
        Task ExecuteAsync(object parameter, ITaskProgress progress, CancellationToken cancellationToken);
    }
}
