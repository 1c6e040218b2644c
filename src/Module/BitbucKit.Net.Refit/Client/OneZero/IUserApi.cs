namespace BitbucKit.Net.Refit.Client.OneZero
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.OneZero;
    using global::Refit;

    /// <summary>
    /// Each route is declared twice. The Task&lt;string&gt; form returns the body unparsed, for
    /// callers that want the raw JSON.
    /// </summary>
    public interface IUserApi
    {
        /// <summary>
        ///     Gets a list of repositories followed by the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of LegacyRepository</returns>
        [Get("/user/follows")]
        Task<IEnumerable<LegacyRepository>> GetFollows([Header("UserAgent")] string userAgent);

        /// <summary>
        ///     Gets a list of repositories followed by the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of string</returns>
        [Get("/user/follows")]
        Task<string> GetFollowsJson([Header("UserAgent")] string userAgent);

        /// <summary>
        ///     Gets a list of the privileges of the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of LegacyUserPrivileges</returns>
        [Get("/user/privileges")]
        Task<LegacyUserPrivileges> GetPrivileges([Header("UserAgent")] string userAgent);

        /// <summary>
        ///     Gets a list of the privileges of the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of string</returns>
        [Get("/user/privileges")]
        Task<string> GetPrivilegesJson([Header("UserAgent")] string userAgent);
    }
}
