using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// Enum conatining possible WebDrive folder types
    /// </summary>
    [PublicAPI]
    // ReSharper disable once IdentifierTypo
    public enum WebDriveFolderTypes
    {
        /// <summary>
        /// Suspended folder
        /// </summary>
        Suspended = 1,
        /// <summary>
        /// Finished folder
        /// </summary>
        Finished = 2,
        /// <summary>
        /// Pending folder
        /// </summary>
        Pending = 3, 
        /// <summary>
        /// General folder
        /// </summary>
        General = 4,
        /// <summary>
        /// Archive folder
        /// </summary>
        Archive = 5,
        /// <summary>
        /// Todo folder
        /// </summary>
        Todo = 6
    }
}
