/*
 * Implements IRepositoriesClient over a Refit IRepositoriesApi proxy and adds the stored user
 * agent to every call. The three owner-listing overloads all end in GetByOwner: the owner-only
 * form sends null for every option, and the CollectionRequestParameters form unpacks its fields
 * into the explicit overload. The single-repository fetch and create calls map straight to Get and
 * Post.
 */
namespace BitbucKit.Net.Refit.Client.TwoZero
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Client.TwoZero;
    using BitbucKit.Net.Api.Model.TwoZero;
    using global::Refit;

    public class RepositoriesClient : IRepositoriesClient
    {
        #region " Construct "

        public RepositoriesClient(string baseUrl, string userAgent)
        {
            Require.ArgumentNotNull(() => baseUrl);

            if (baseUrl.EndsWith("/"))
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
            Api = RestService.For<IRepositoriesApi>(new System.Uri(baseUrl).AbsoluteUri);
            UserAgent = userAgent;
        }

        public RepositoriesClient(HttpClient client, string userAgent)
        {
            Require.ArgumentNotNull(() => client);

            Api = RestService.For<IRepositoriesApi>(client);
            UserAgent = userAgent;
        }

        #endregion

        #region " Private Properties "

        private IRepositoriesApi Api { get; }
        private string UserAgent { get; }

        #endregion

        #region " IRepositoriesClient's Members "

        public Task<BitbucketEntityCollection<Repository>> Get(string owner)
        {
            // Passing null for every optional argument is the same as calling the explicit
            // overload below with no paging, filter or sort values.
            return Api.GetByOwner(UserAgent, owner, null, null, null, null);
        }

        public Task<BitbucketEntityCollection<Repository>> Get(
            string owner,
            CollectionRequestParameters requestParameters)
        {
            // PageNumber, PageLen, Query and SortOrder become the page, pagelen, q and sort query
            // values, in that order.
            Require.ArgumentNotNull(() => requestParameters);

            return Get(owner, requestParameters.PageNumber, requestParameters.PageLen, requestParameters.Query,
                requestParameters.SortOrder);
        }

        public Task<BitbucketEntityCollection<Repository>> Get(
            string owner,
            int? page,
            int? pageLen,
            string query,
            string sort)
        {
            return Api.GetByOwner(UserAgent, owner, page, pageLen, query, sort);
        }

        public Task<Repository> Get(string owner, string repoSlug)
        {
            return Api.Get(UserAgent, owner, repoSlug);
        }

        public Task<Repository> Post(string owner, string repoSlug, Repository repository)
        {
            return Api.Post(UserAgent, owner, repoSlug, repository);
        }

        #endregion
    }
}
