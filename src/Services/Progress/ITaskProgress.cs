/*
 * Extends IProgress<int> with a readable name, a refresh call and a setter for the task name.
 */
using System;

namespace Belnedex.Revit.Domain.Services.Progress
{
    public interface ITaskProgress : IProgress<int>
    {
        string Name { get; }

        void Refresh();

        void SetTaskName(string taskName);
    }
}
