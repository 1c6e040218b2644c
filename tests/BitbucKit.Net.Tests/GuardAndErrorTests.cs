namespace BitbucKit.Net.Tests
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.TwoZero;
    using BitbucKit.Net.Refit;
    using BitbucKit.Refit.Client.TwoZero;
    using global::Refit;
    using Xunit;
    using OneZero = BitbucKit.Net.Refit.Client.OneZero;
    using TwoZero = BitbucKit.Net.Refit.Client.TwoZero;

    [Collection(StandInCollection.Name)]
    public class GuardAndErrorTests
    {
        private const string UserAgent = "BitbucKit.Net.Tests";
        private readonly StandInServer server;

        public GuardAndErrorTests(StandInServer server)
        {
            this.server = server;
        }

        [Fact]
        public async Task NullArguments_ThrowArgumentNullException_NamingTheArgument()
        {
            Assert.Equal("baseUrl",
                Assert.Throws<ArgumentNullException>(() => new OneZero.UserClient((string)null, UserAgent)).ParamName);
            Assert.Equal("client",
                Assert.Throws<ArgumentNullException>(() => new TwoZero.UsersClient((HttpClient)null, UserAgent)).ParamName);
            Assert.Equal("getSchemeAndToken",
                Assert.Throws<ArgumentNullException>(() => new AuthenticatedHttpClientHandler(null)).ParamName);
            Assert.Equal("requestParameters",
                (await Assert.ThrowsAsync<ArgumentNullException>(() =>
                    new RepositoriesClient(server.Root + "/2.0", UserAgent).Get("alice", (CollectionRequestParameters)null))).ParamName);
        }

        [Fact]
        public async Task ABaseUrlWithATrailingSlash_StillReachesThePath()
        {
            var users = new TwoZero.UsersClient(server.Root + "/2.0/", UserAgent);

            Assert.Equal("alice", (await users.GetProfile("alice")).Username);
        }

        [Fact]
        public async Task AnUnknownRepositoryOrUser_SurfacesAsApiException404()
        {
            var repository = await Assert.ThrowsAsync<ApiException>(() =>
                new RepositoriesClient(server.Root + "/2.0", UserAgent).Get("alice", "no-such-repository"));
            var user = await Assert.ThrowsAsync<ApiException>(() =>
                new TwoZero.UsersClient(server.Root + "/2.0", UserAgent).GetProfile("nobody"));
            var legacyUser = await Assert.ThrowsAsync<ApiException>(() =>
                new OneZero.UsersClient(server.Root + "/1.0", UserAgent).GetPrivileges("nobody"));

            Assert.Equal(HttpStatusCode.NotFound, repository.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, user.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, legacyUser.StatusCode);
        }
    }
}
