/*
 * A startable task that reports its end through a success or error event.
 */
using System;

namespace Core.AsyncTasks
{
    public interface IAsyncTask
    {
        event Action<IAsyncTask> TaskCompleted;

        event Action<IAsyncTask> TaskError;

        Exception ErrorResult { get; }

        void StartTask();
    }
}
