/*
 * Implements IUserClient for the 1.0 API by forwarding each call to a Refit IUserApi proxy,
 * together with the user agent fixed at construction. The proxy is built from either a base URL or
 * a caller-supplied HttpClient.
 */
namespace BitbucKit.Net.Refit.Client.OneZero
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Client.OneZero;
    using BitbucKit.Net.Api.Model.OneZero;
    using global::Refit;

    public class UserClient : IUserClient
    {
        #region " Construct "

        public UserClient(string baseUrl, string userAgent)
        {
            Require.ArgumentNotNull(() => baseUrl);

            if (baseUrl.EndsWith("/"))
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
            this.Api = RestService.For<IUserApi>(new System.Uri(baseUrl).AbsoluteUri);
            UserAgent = userAgent;
        }

        public UserClient(HttpClient client, string userAgent)
        {
            Require.ArgumentNotNull(() => client);

            this.Api = RestService.For<IUserApi>(client);
            UserAgent = userAgent;
        }

        #endregion

        #region " Private Properties "

        private IUserApi Api { get; }
        private string UserAgent { get; }

        #endregion

        #region " IUserClient's Members "

        public Task<IEnumerable<LegacyRepository>> GetFollows()
        {
            return this.Api.GetFollows(UserAgent);
        }

        public Task<LegacyUserPrivileges> GetPrivileges()
        {
            return this.Api.GetPrivileges(UserAgent);
        }

        #endregion
    }
}
