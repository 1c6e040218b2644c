namespace BitbucKit.Net.Refit.Client.TwoZero
{
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.TwoZero;
    using global::Refit;

    /// <summary>
    /// Both methods send the same GET /user request. The profile returned depends on the
    /// credentials the client attaches, and GetJson skips deserialization.
    /// </summary>
    public interface IUserApi
    {
        /// <summary>
        ///     Gets the profile of the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of UserProfile</returns>
        [Get("/user")]
        Task<UserProfile> Get([Header("UserAgent")] string userAgent);

        /// <summary>
        ///     Gets the profile of the authenticated user
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <returns>Task of string</returns>
        [Get("/user")]
        Task<string> GetJson([Header("UserAgent")] string userAgent);
    }
}
