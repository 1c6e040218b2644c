namespace BitbucKit.Net.Refit.Client.TwoZero
{
    using System.Threading.Tasks;
    using Api.Model.TwoZero;
    using global::Refit;

    /// <summary>
    /// Refit proxy for the 2.0 repository endpoints. The page, pagelen, q and sort query values are
    /// nullable, and RepositoriesClient.Get(owner) passes all four as null. Each Json variant sends
    /// the same request as its typed counterpart but returns the raw response body instead of a
    /// deserialized object. Post goes to the same path that Get reads, so owner and repoSlug name
    /// the repository being created. It sends the Repository as the request body with a fixed JSON
    /// Content-Type header.
    /// </summary>
    public interface IRepositoriesApi
    {
        /// <summary>
        ///     Get all repositories which <paramref name="owner" /> owns
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="owner">Unique user name or UUID</param>
        /// <param name="page">the page number of results. Use links to discover additional pages.</param>
        /// <param name="pageLen">the max number of values per page. Use links to discover additional pages.</param>
        /// <param name="query">
        ///     a table query
        ///     <see href="https://confluence.atlassian.com/display/BITBUCKET/Repository,+issue+and+wiki+queries">Query syntax</see>
        /// </param>
        /// <param name="sort">the field to sort results by. Append - to sort descending.</param>
        /// <returns>Task of BitbucketEntityCollection&lt;Repository&gt;</returns>
        [Get("/repositories/{owner}")]
        Task<BitbucketEntityCollection<Repository>> GetByOwner(
            [Header("UserAgent")] string userAgent,
            [AliasAs("owner")] string owner,
            [AliasAs("page")] int? page,
            [AliasAs("pagelen")] int? pageLen,
            [AliasAs("q")] string query,
            [AliasAs("sort")] string sort);

        /// <summary>
        ///     Get all repositories which <paramref name="owner" /> owns
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="owner">Unique user name or UUID</param>
        /// <param name="page">the page number of results. Use links to discover additional pages.</param>
        /// <param name="pageLen">the max number of values per page. Use links to discover additional pages.</param>
        /// <param name="query">
        ///     a table query
        ///     <see href="https://confluence.atlassian.com/display/BITBUCKET/Repository,+issue+and+wiki+queries">Query syntax</see>
        /// </param>
        /// <param name="sort">the field to sort results by. Append - to sort descending.</param>
        /// <returns>Task of string</returns>
        [Get("/repositories/{owner}")]
        Task<string> GetByOwnerJson(
            [Header("UserAgent")] string userAgent,
            [AliasAs("owner")] string owner,
            [AliasAs("page")] int? page,
            [AliasAs("pagelen")] int? pageLen,
            [AliasAs("q")] string query,
            [AliasAs("sort")] string sort);

        /// <summary>
        ///     Get a repository of <paramref name="owner" />
        /// </summary>
        /// <param name="userAgent">User Agent header</param>
        /// <param name="owner">Repository owner</param>
        /// <param name="repoSlug">Repository name</param>
        [Get("/repositories/{owner}/{repoSlug}")]
        Task<Repository> Get([Header("UserAgent")] string userAgent,
            [AliasAs("owner")] string owner, [AliasAs("repoSlug")] string repoSlug);

        /// <summary>
        ///     Get a repository of <paramref name="owner" />
        /// </summary>
        /// <param name="userAgent">User Agent header</param>
        /// <param name="owner">Repository owner</param>
        /// <param name="repoSlug">Repository name</param>
        [Get("/repositories/{owner}/{repoSlug}")]
        Task<string> GetJson([Header("UserAgent")] string userAgent,
            [AliasAs("owner")] string owner, [AliasAs("repoSlug")] string repoSlug);

        /// <summary>
        ///     Create a new repository
        /// </summary>
        /// <param name="userAgent">the UserAgent HTTP header</param>
        /// <param name="owner">Unique user name or UUID</param>
        /// <param name="repoSlug">name of a repository</param>
        /// <param name="repository">the repository to store</param>
        [Post("/repositories/{owner}/{repoSlug}")]
        [Headers("Content-Type: application/json;")]
        Task<Repository> Post([Header("UserAgent")] string userAgent,
            [AliasAs("owner")] string owner, [AliasAs("repoSlug")] string repoSlug,
            [Body] Repository repository);
    }
}
