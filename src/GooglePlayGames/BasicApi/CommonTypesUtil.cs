namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Helper class for CommonTypes. Provides operations shared by the different platform specific
    /// implementations of the API.
    /// </summary>
    public class CommonTypesUtil
    {
        /// <summary>
        /// Determines whether the specified <see cref="ResponseStatus" /> is success or not.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified status is success; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="status">The status to check.</param>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Relies on ResponseStatus ordering. Every value at or above Success counts as
            // success, and anything below does not.
            return status >= ResponseStatus.Success;
        }
    }
}
