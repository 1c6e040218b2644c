namespace BitbucKit.Net.Refit.Client.OneZero
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Refit;

    /// <summary>
    /// Refit proxy for the per-user 1.0 privileges endpoint. Both methods send the same GET;
    /// GetPrivilegesJson returns the raw response body instead of a dictionary.
    /// </summary>
    public interface IUsersApi
    {
        /// <summary>
        ///     Gets a user's privileges
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="user">user name or UUID</param>
        /// <returns>Task of Dictionary of KeyValuePair of string and object</returns>
        [Get("/users/{user}/privileges")]
        Task<Dictionary<string, object>> GetPrivileges([Header("UserAgent")] string userAgent,
            [AliasAs("user")] string user);

        /// <summary>
        ///     Gets a user's privileges
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="user">user name or UUID</param>
        /// <returns>Task of string</returns>
        [Get("/users/{user}/privileges")]
        Task<string> GetPrivilegesJson([Header("UserAgent")] string userAgent,
            [AliasAs("user")] string user);
    }
}
