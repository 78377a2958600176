/*
 * Base for one-shot tasks: a subclass does its work in StartTask and ends by calling Complete or
 * Error, which raise TaskCompleted or TaskError for handlers already subscribed. Error stores the
 * exception before raising, so handlers can read ErrorResult.
 */
using System;

namespace Core.AsyncTasks
{
    public abstract class AsyncTask : IAsyncTask
    {
        private Exception errorResult;

        public event Action<IAsyncTask> TaskCompleted;

        public event Action<IAsyncTask> TaskError;

        public Exception ErrorResult
        {
            get { return errorResult; }
        }

        public abstract void StartTask();

        protected void Complete()
        {
            if (TaskCompleted != null)
            {
                TaskCompleted(this);
            }
        }

        protected void Error(Exception error)
        {
            errorResult = error;
            if (TaskError != null)
            {
                TaskError(this);
            }
        }
    }
}
