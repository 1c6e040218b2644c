using System.Threading.Tasks;
using Refit;

namespace BitbucKit.Net.Refit.Client.TwoZero
{
    using BitbucKit.Net.Api.Model.TwoZero;

    /// <summary>
    /// Both methods send the same GET request for the named user. GetJson returns the raw response
    /// body instead of a deserialized UserProfile.
    /// </summary>
    public interface IUsersApi
    {
        /// <summary>
        ///     Gets the profile of a user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="user">user name or UUID</param>
        /// <returns>Task of UserProfile</returns>
        [Get("/users/{user}")]
        Task<UserProfile> Get([Header("UserAgent")] string userAgent,
            [AliasAs("user")] string user);

        /// <summary>
        ///     Gets the profile of a user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="user">user name or UUID</param>
        /// <returns>Task of string</returns>
        [Get("/users/{user}")]
        Task<string> GetJson([Header("UserAgent")] string userAgent,
            [AliasAs("user")] string user);
    }
}
