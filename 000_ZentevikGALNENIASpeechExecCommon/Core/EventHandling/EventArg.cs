using System;

namespace Zentevik.GALNENIA.SpeechExec.Core.EventHandling
{
    /// <summary>Event arguments carrying one value, which a handler may change.</summary>
    public partial class EventArg<T> : EventArgs
    {
        public EventArg(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
