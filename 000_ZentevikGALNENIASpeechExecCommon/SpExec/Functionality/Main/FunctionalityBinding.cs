using System;

namespace SpExec.Functionality.Main
{
    /// <summary>
    /// Joins a toolbar function to the program's function: its functionality ID and the handler
    /// that does the work.
    /// </summary>
    public partial class FunctionalityBinding
    {
        public FunctionalityBinding(string functionalityID, Action handler)
        {
            FunctionalityID = functionalityID;
            Handler = handler;
        }

        public string FunctionalityID { get; }

        public Action Handler { get; }
    }
}
