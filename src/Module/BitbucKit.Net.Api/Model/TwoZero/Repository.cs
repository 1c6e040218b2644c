/*
 * Repository data as JSON. FullName and IsPrivate are bound to full_name and is_private. IsPrivate
 * is nullable, so a Repository can leave it unset.
 */
namespace BitbucKit.Net.Api.Model.TwoZero
{
    using System.Text.Json.Serialization;

    public class Repository
    {
        public string Name { get; set; }
        [JsonPropertyName("full_name")]
        public string FullName { get; set; }
        public string Description { get; set; }
        public string Scm { get; set; }
        [JsonPropertyName("is_private")]
        public bool? IsPrivate { get; set; }
    }
}
