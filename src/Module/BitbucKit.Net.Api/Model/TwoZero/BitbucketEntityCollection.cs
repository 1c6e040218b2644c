/*
 * One page of a collection. Values holds the items, Size, Page and PageLen are nullable counts,
 * and Next and Previous hold link strings. PageLen is bound to the JSON name pagelen.
 */
namespace BitbucKit.Net.Api.Model.TwoZero
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class BitbucketEntityCollection<T>
    {
        public int? Size { get; set; }
        public int? Page { get; set; }
        [JsonPropertyName("pagelen")]
        public int? PageLen { get; set; }
        public string Next { get; set; }
        public string Previous { get; set; }
        public List<T> Values { get; set; }
    }
}
