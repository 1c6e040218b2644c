/*
 * Declares a per-user privileges lookup that returns an untyped string-to-object dictionary.
 */
namespace BitbucKit.Net.Api.Client.OneZero
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IUsersClient
    {
        Task<Dictionary<string, object>> GetPrivileges(string user);
    }
}
