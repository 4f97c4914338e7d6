namespace SpExec.WebDrive.Client.Extensions
{
    /// <summary>String tests the cloud client's callers write as extensions.</summary>
    public static partial class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
