using System.Threading.Tasks;

namespace Zentevik.GALNENIA.SpeechExec.Core.Threading
{
    public partial class TaskHelper
    {
        /// <summary>Starts a task made by CreateNewTask; it runs in the background, nobody waits for it.</summary>
        public void StartTask(Task task)
        {
            task.Start();
        }
    }
}
