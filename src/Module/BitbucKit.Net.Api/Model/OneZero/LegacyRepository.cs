/*
 * Plain holder for a repository's owner, slug and name strings.
 */
namespace BitbucKit.Net.Api.Model.OneZero
{
    public class LegacyRepository
    {
        public string Owner { get; set; }
        public string Slug { get; set; }
        public string Name { get; set; }
    }
}
