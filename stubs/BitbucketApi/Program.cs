// Stand-in for Bitbucket Cloud's REST API 1.0 and 2.0, which can't be reached here: only the calls that
// BitbucKit.Net makes. Its state lives in memory, seeded from seed.json; every answer is computed from it.
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

var seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")))!;
var users = seed["users"]!.AsArray().Select(u => u!.AsObject()).ToList();
var repositories = seed["repositories"]!.AsArray().Select(r => r!.AsObject()).ToList();
var gate = new object();

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o =>
    o.SerializerOptions.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull);
var app = builder.Build();

string Text(JsonNode? node) => node?.ToString() ?? "";
JsonObject? FindUser(string user) => users.FirstOrDefault(u => Text(u["username"]) == user || Text(u["uuid"]) == user);
JsonObject? FindRepository(string fullName) =>
    repositories.FirstOrDefault(r => string.Equals(Text(r["full_name"]), fullName, StringComparison.OrdinalIgnoreCase));
object Profile(JsonObject u) => new { username = Text(u["username"]), display_name = Text(u["display_name"]), uuid = Text(u["uuid"]) };
object Privileges(JsonObject u) => new { teams = u["teams"] };

// "Authorization: <scheme> <token>", where the token names a seeded user
JsonObject? Caller(HttpRequest request)
{
    var parts = request.Headers.Authorization.ToString().Split(' ', 2, StringSplitOptions.TrimEntries);
    // The scheme word is ignored here, so any scheme works with a seeded token. Bitbucket honours
    // only the schemes it defines, such as Bearer.
    return parts.Length == 2 ? users.FirstOrDefault(u => Text(u["token"]) == parts[1]) : null;
}

app.MapGet("/1.0/user/follows", (HttpRequest request) =>
{
    var caller = Caller(request);
    if (caller == null) return Results.Unauthorized();
    lock (gate)
        return Results.Ok(caller["follows"]!.AsArray().Select(f => FindRepository(Text(f))).Where(r => r != null)
            .Select(r => (fullName: Text(r!["full_name"]).Split('/'), name: Text(r["name"])))
            .Select(r => new { owner = r.fullName[0], slug = r.fullName[1], r.name })
            .ToList());
});

app.MapGet("/1.0/user/privileges", (HttpRequest request) =>
    Caller(request) is { } caller ? Results.Ok(Privileges(caller)) : Results.Unauthorized());

app.MapGet("/1.0/users/{user}/privileges", (string user) =>
    FindUser(user) is { } found ? Results.Ok(Privileges(found)) : Results.NotFound());

app.MapGet("/2.0/repositories/{owner}", (HttpRequest request, string owner, int? page, int? pagelen, string? q, string? sort) =>
{
    int pageNumber = page ?? 1, pageLength = pagelen ?? 10;
    if (pageNumber < 1 || pageLength < 1) return Results.BadRequest();
    List<JsonObject> matching;
    lock (gate)
        matching = repositories.Where(r => Text(r["full_name"]).StartsWith(owner + "/", StringComparison.OrdinalIgnoreCase)).ToList();

    if (!string.IsNullOrEmpty(q))
    {
        // one test: field ~ "text" (contains) or field = "value"
        var test = Regex.Match(q, "^\\s*(\\w+)\\s*([~=])\\s*\"([^\"]*)\"\\s*$");
        if (!test.Success) return Results.BadRequest(new { error = new { message = "Invalid query: " + q } });
        var (field, op, value) = (test.Groups[1].Value, test.Groups[2].Value, test.Groups[3].Value);
        matching = matching.Where(r => op == "=" ? Text(r[field]) == value
            : Text(r[field]).Contains(value, StringComparison.OrdinalIgnoreCase)).ToList();
    }
    if (!string.IsNullOrEmpty(sort))
    {
        var key = sort.TrimStart('-');
        matching = (sort.StartsWith('-')
            ? matching.OrderByDescending(r => Text(r[key]), StringComparer.Ordinal)
            : matching.OrderBy(r => Text(r[key]), StringComparer.Ordinal)).ToList();
    }

    string? Link(int target)
    {
        if (target < 1 || (target - 1) * pageLength >= matching.Count) return null;
        var query = request.Query.ToDictionary(p => p.Key, p => (string?)p.Value.ToString());
        query["page"] = target.ToString();
        return $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}{QueryString.Create(query)}";
    }

    return Results.Ok(new
    {
        size = matching.Count, page = pageNumber, pagelen = pageLength,
        next = Link(pageNumber + 1), previous = Link(pageNumber - 1),
        values = matching.Skip((pageNumber - 1) * pageLength).Take(pageLength).ToList(),
    });
});

app.MapGet("/2.0/repositories/{owner}/{slug}", (string owner, string slug) =>
{
    lock (gate)
        return FindRepository(owner + "/" + slug) is { } found ? Results.Ok(found) : Results.NotFound();
});

// The body arrives as "Content-Type: application/json;", so it is read as it is rather than bound.
app.MapPost("/2.0/repositories/{owner}/{slug}", async (HttpRequest request, string owner, string slug) =>
{
    var caller = Caller(request);
    if (caller == null) return Results.Unauthorized();
    // Only the caller's own name is accepted as owner here. Bitbucket also lets members with the
    // needed rights create repositories in a shared workspace.
    if (Text(caller["username"]) != owner) return Results.StatusCode(StatusCodes.Status403Forbidden);
    JsonObject repository;
    try
    {
        repository = await JsonNode.ParseAsync(request.Body) as JsonObject ?? new JsonObject();
    }
    catch (JsonException)
    {
        return Results.BadRequest(new { error = new { message = "The body is not JSON" } });
    }
    repository["full_name"] = owner + "/" + slug;
    if (string.IsNullOrEmpty(Text(repository["name"]))) repository["name"] = slug;
    lock (gate)
    {
        if (FindRepository(owner + "/" + slug) != null)
            return Results.BadRequest(new { error = new { message = "Repository with this Slug and Owner already exists." } });
        repositories.Add(repository);
        return Results.Ok(repository);
    }
});

app.MapGet("/2.0/user", (HttpRequest request) =>
    Caller(request) is { } caller ? Results.Ok(Profile(caller)) : Results.Unauthorized());

app.MapGet("/2.0/users/{user}", (string user) =>
    FindUser(user) is { } found ? Results.Ok(Profile(found)) : Results.NotFound());

app.Run();
