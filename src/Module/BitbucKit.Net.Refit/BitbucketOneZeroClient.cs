/*
 * Builds Refit proxies for the 1.0 user and users endpoints over one shared HttpClient. The
 * convenience constructors chain down to the HttpClient constructor: they create a client whose
 * base address is the given URL, or CanonicalUrl by default, and whose handler adds authorization
 * to each request.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BitbucKit.Net.Refit.Client.OneZero;
using Refit;
using slf4net;

namespace BitbucKit.Net.Refit
{
    public interface IBitbucketOneZeroClient
    {
        IUserApi UserClient { get; }
        IUsersApi UsersClient { get; }
    }

    public class BitbucketOneZeroClient : IBitbucketOneZeroClient
    {
        public static readonly string CanonicalUrl = "https://api.bitbucket.org/1.0";

        /// <summary>
        /// Both proxies share this client, so its base address and handler apply to every call made
        /// through either one.
        /// </summary>
        public BitbucketOneZeroClient(HttpClient client)
        {
            UserClient = RestService.For<IUserApi>(client);
            UsersClient = RestService.For<IUsersApi>(client);
        }

        public BitbucketOneZeroClient(Func<Task<Tuple<string, string>>> getSchemeAndToken) : this(CanonicalUrl,
            getSchemeAndToken)
        {
        }

        public BitbucketOneZeroClient(string url, Func<Task<Tuple<string, string>>> getSchemeAndToken) : this(
            new HttpClient(new AuthenticatedHttpClientHandler(getSchemeAndToken))
            {
                BaseAddress = new Uri(url)
            })
        {
        }

        public IUserApi UserClient { get; }
        public IUsersApi UsersClient { get; }
    }
}
