// Calls each of BitbucKit.Net's jobs once and prints what comes back.
// Usage: dotnet run --project example -- <root url of the API> <token> [another user]
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using BitbucKit.Net.Api.Model.TwoZero;
using BitbucKit.Net.Refit;
using OneZero = BitbucKit.Net.Refit.Client.OneZero;
using TwoZero = BitbucKit.Net.Refit.Client.TwoZero;

// The trailing slash is trimmed because /1.0 and /2.0 are appended below. With no arguments it
// uses a local address, the token alice-token and the user bob.
var root = (args.Length > 0 ? args[0] : "http://127.0.0.1:5080").TrimEnd('/');
var token = args.Length > 1 ? args[1] : "alice-token";
var otherUser = args.Length > 2 ? args[2] : "bob";
const string userAgent = "BitbucKit.Net.Example";

// Every client below shares this provider, which always returns the Bearer scheme with the same
// token.
Func<Task<Tuple<string, string>>> getSchemeAndToken = () => Task.FromResult(Tuple.Create("Bearer", token));
HttpClient Authenticated(string url) =>
    new HttpClient(new AuthenticatedHttpClientHandler(getSchemeAndToken)) { BaseAddress = new Uri(url) };

// A JSON string result is printed as it is, and anything else is serialised. Any exception is
// printed and turns into default, which is null for these results, so the later steps still run.
async Task<T> Show<T>(string job, Func<Task<T>> call)
{
    try
    {
        var result = await call();
        Console.WriteLine($"{job}: {(result is string json ? json : JsonSerializer.Serialize(result))}");
        return result;
    }
    catch (Exception e)
    {
        Console.WriteLine($"{job}: failed: {e.Message}");
        return default;
    }
}

var oneZero = new BitbucketOneZeroClient(root + "/1.0", getSchemeAndToken);
var twoZero = new BitbucketTwoZeroClient(root + "/2.0", getSchemeAndToken);
var user = new OneZero.UserClient(Authenticated(root + "/1.0"), userAgent);
var repositories = new TwoZero.RepositoriesClient(Authenticated(root + "/2.0"), userAgent);

await Show("J1/J2 the token's user, through BitbucketTwoZeroClient", () => twoZero.UserClient.GetJson(userAgent));
await Show("J1/J2 the token's followed repositories, through BitbucketOneZeroClient",
    () => oneZero.UserClient.GetFollowsJson(userAgent));
await Show("J3 followed repositories", () => user.GetFollows());
await Show("J4 my privileges", () => user.GetPrivileges());
// This client is built from a URL and user agent only, and no token provider is passed to it.
await Show($"J5 {otherUser}'s privileges", () => new OneZero.UsersClient(root + "/1.0", userAgent).GetPrivileges(otherUser));
var me = await Show("J9 my profile", () => new TwoZero.UserClient(Authenticated(root + "/2.0"), userAgent).GetProfile());
await Show($"J10 {otherUser}'s profile", () => new TwoZero.UsersClient(root + "/2.0", userAgent).GetProfile(otherUser));

// Falls back to alice when J9 failed and Show returned null.
var owner = me?.Username ?? "alice";
// A timestamp to the second gives each run a new slug, because creating a repository that already
// exists is rejected.
var slug = "example-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss");
await Show($"J8 create {owner}/{slug}", () => repositories.Post(owner, slug,
    new Repository { Description = "made by the example", Scm = "git", IsPrivate = false }));
// The query keeps names containing example. The leading minus in -name sorts them in descending
// order, and PageLen 5 limits the page to five.
var page = await Show($"J6 {owner}'s repositories named like \"example\", newest name first",
    () => repositories.Get(owner, new CollectionRequestParameters { Query = "name ~ \"example\"", SortOrder = "-name", PageLen = 5 }));
// page is null when J6 failed.
if (page != null)
    Console.WriteLine($"   names on this page: {string.Join(", ", page.Values.Select(r => r.Name))}");
// Reads back the repository that J8 created.
await Show($"J7 {owner}/{slug}", () => repositories.Get(owner, slug));
