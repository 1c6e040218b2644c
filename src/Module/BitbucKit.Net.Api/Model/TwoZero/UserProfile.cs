/*
 * User profile data. DisplayName is bound to the JSON name display_name, which is the name the
 * stub server writes.
 */
namespace BitbucKit.Net.Api.Model.TwoZero
{
    using System.Text.Json.Serialization;

    public class UserProfile
    {
        public string Username { get; set; }
        [JsonPropertyName("display_name")]
        public string DisplayName { get; set; }
        public string Uuid { get; set; }
    }
}
