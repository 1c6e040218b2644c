/*
 * Declares repository calls keyed by owner. Three Get overloads return a page of repositories from
 * no options, a CollectionRequestParameters, or loose page, length, query and sort values. Another
 * Get fetches one repository by slug, and Post sends a Repository for an owner and slug.
 */
namespace BitbucKit.Net.Api.Client.TwoZero
{
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.TwoZero;

    public interface IRepositoriesClient
    {
        Task<BitbucketEntityCollection<Repository>> Get(string owner);

        Task<BitbucketEntityCollection<Repository>> Get(string owner, CollectionRequestParameters requestParameters);

        Task<BitbucketEntityCollection<Repository>> Get(string owner, int? page, int? pageLen, string query, string sort);

        Task<Repository> Get(string owner, string repoSlug);

        Task<Repository> Post(string owner, string repoSlug, Repository repository);
    }
}
