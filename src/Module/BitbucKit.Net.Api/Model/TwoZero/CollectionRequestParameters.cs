/*
 * Optional paging, filter and sort inputs for a collection request, such as the query name ~
 * "example" with sort order -name.
 */
namespace BitbucKit.Net.Api.Model.TwoZero
{
    public class CollectionRequestParameters
    {
        public int? PageNumber { get; set; }
        public int? PageLen { get; set; }
        public string Query { get; set; }
        public string SortOrder { get; set; }
    }
}
