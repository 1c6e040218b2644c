/*
 * Message handler that asks a caller-supplied delegate for an authorization scheme and token on
 * each outgoing request, writes them into the Authorization header, and then hands the request to
 * the standard HttpClientHandler.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using slf4net;

namespace BitbucKit.Net.Refit
{
    public class AuthenticatedHttpClientHandler : HttpClientHandler
    {
        private static readonly ILogger Logger = LoggerFactory.GetLogger(typeof (AuthenticatedHttpClientHandler));
        private readonly Func<Task<Tuple<string, string>>> getSchemeAndToken;

        public AuthenticatedHttpClientHandler(Func<Task<Tuple<string, string>>> getSchemeAndToken)
        {
            Require.ArgumentNotNull(() => getSchemeAndToken);

            this.getSchemeAndToken = getSchemeAndToken;
        }

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var auth = request.Headers.Authorization;
            // The delegate runs once per request, so a token can change between calls; if the
            // delegate throws, the request is never sent.
            var schemeAndToken = await getSchemeAndToken.Invoke().ConfigureAwait(false);
            if (auth != null && schemeAndToken == null)
                Logger.Debug("Request has Authentication Header, but no Scheme or Token provided");
            // A returned pair replaces any existing header, e.g. ("Bearer", "abc") gives
            // "Authorization: Bearer abc"; a null pair leaves the header as it was.
            if (schemeAndToken != null)
                request.Headers.Authorization = new AuthenticationHeaderValue(schemeAndToken.Item1,
                    schemeAndToken.Item2);

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
