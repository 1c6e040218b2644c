/*
 * Gives one entry point to the 2.0 repositories, user and users endpoints by building a Refit
 * proxy per interface over a single HttpClient. Callers pass either that client or a URL with a
 * scheme-and-token delegate; the second form chains into a new client that uses an
 * AuthenticatedHttpClientHandler.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BitbucKit.Net.Refit.Client.TwoZero;
using Refit;
using slf4net;

namespace BitbucKit.Net.Refit
{
    public interface IBitbucketTwoZeroClient
    {
        IRepositoriesApi RepositoriesClient { get; }
        IUserApi UserClient { get; }
        IUsersApi UsersClient { get; }
    }

    public class BitbucketTwoZeroClient : IBitbucketTwoZeroClient
    {
        public BitbucketTwoZeroClient(HttpClient client)
        {
            RepositoriesClient = RestService.For<IRepositoriesApi>(client);
            UserClient = RestService.For<IUserApi>(client);
            UsersClient = RestService.For<IUsersApi>(client);
        }

        /// <summary>
        /// CanonicalUrl is static, so it is initialized before this chained call reads it, even
        /// though it is declared after the constructors.
        /// </summary>
        public BitbucketTwoZeroClient(Func<Task<Tuple<string, string>>> getSchemeAndToken) : this(CanonicalUrl,
            getSchemeAndToken)
        {
        }

        public BitbucketTwoZeroClient(string url, Func<Task<Tuple<string, string>>> getSchemeAndToken) : this(
            new HttpClient(new AuthenticatedHttpClientHandler(getSchemeAndToken))
            {
                BaseAddress = new Uri(url)
            })
        {
        }

        public IRepositoriesApi RepositoriesClient { get; }
        public IUserApi UserClient { get; }
        public IUsersApi UsersClient { get; }

        public static readonly string CanonicalUrl = "https://api.bitbucket.org/2.0";
    }
}
