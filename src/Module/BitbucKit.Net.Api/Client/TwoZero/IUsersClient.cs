/*
 * Declares a call that returns the UserProfile for a given user string.
 */
namespace BitbucKit.Net.Api.Client.TwoZero
{
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.TwoZero;

    public interface IUsersClient
    {
        Task<UserProfile> GetProfile(string user);
    }
}
