/*
 * Declares two parameterless calls: one returns LegacyRepository items, the other a
 * LegacyUserPrivileges.
 */
namespace BitbucKit.Net.Api.Client.OneZero
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using BitbucKit.Net.Api.Model.OneZero;

    public interface IUserClient
    {
        Task<IEnumerable<LegacyRepository>> GetFollows();

        Task<LegacyUserPrivileges> GetPrivileges();
    }
}
