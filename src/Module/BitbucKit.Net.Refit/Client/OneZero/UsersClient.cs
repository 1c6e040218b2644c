/*
 * Implements IUsersClient for the 1.0 API. The user agent given at construction is stored once and
 * sent with every privileges request to a Refit IUsersApi proxy, which is built from a base URL or
 * an existing HttpClient.
 */
namespace BitbucKit.Net.Refit.Client.OneZero
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Client.OneZero;
    using global::Refit;

    public class UsersClient : IUsersClient
    {
        #region " Construct "

        public UsersClient(string baseUrl, string userAgent)
        {
            Require.ArgumentNotNull(() => baseUrl);

            if (baseUrl.EndsWith("/"))
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
            this.Api = RestService.For<IUsersApi>(new System.Uri(baseUrl).AbsoluteUri);
            UserAgent = userAgent;
        }

        public UsersClient(HttpClient client, string userAgent)
        {
            Require.ArgumentNotNull(() => client);

            this.Api = RestService.For<IUsersApi>(client);
            UserAgent = userAgent;
        }

        #endregion

        #region " Private Properties "

        private IUsersApi Api { get; }
        private string UserAgent { get; }

        #endregion

        #region " IUsersClient's Members "

        /// <summary>
        /// The user name or UUID fills the {user} segment of the route, and the response is
        /// deserialized into a string-keyed dictionary of loosely typed values.
        /// </summary>
        public Task<Dictionary<string, object>> GetPrivileges(string user)
        {
            return this.Api.GetPrivileges(UserAgent, user);
        }

        #endregion
    }
}
