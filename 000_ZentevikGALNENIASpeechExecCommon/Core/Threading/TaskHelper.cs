using System;
using System.Threading.Tasks;

namespace Zentevik.GALNENIA.SpeechExec.Core.Threading
{
    /// <summary>
    /// Waits on service calls made in tasks, with a timeout in seconds.
    /// </summary>
    public partial class TaskHelper
    {
        /// <summary>
        /// True when the task ended within the timeout; a faulted task throws its AggregateException.
        /// </summary>
        public bool WaitForTaskToFinish(Task task, int timeoutSeconds)
        {
            return task.Wait(TimeSpan.FromSeconds(timeoutSeconds));
        }

        /// <summary>A task not started yet, for StartAllTasksAndWaitForThemToFinish.</summary>
        public Task CreateNewTask(Action action)
        {
            return new Task(action);
        }

        /// <summary>
        /// Runs the tasks side by side; the faults of all of them come back in one AggregateException.
        /// </summary>
        public void StartAllTasksAndWaitForThemToFinish(params Task[] tasks)
        {
            foreach (Task task in tasks)
                task.Start();
            Task.WaitAll(tasks);
        }

        /// <summary>Starts a task made by CreateNewTask; it runs in the background, nobody waits for it.</summary>
        public void StartTask(Task task)
        {
            task.Start();
        }
    }

    public static partial class TaskExtensions
    {
        /// <summary>
        /// Observes the task's fault, if it ends with one, so that it is not raised as unobserved.
        /// </summary>
        public static Task IgnoreExceptions(this Task task)
        {
            task.ContinueWith(t => { var ignored = t.Exception; }, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }
    }
}
