namespace BitbucKit.Net.Api.Model.OneZero
{
    using System.Collections.Generic;

    /// <summary>
    /// Teams is null when the response has no teams field.
    /// </summary>
    public class LegacyUserPrivileges
    {
        /// <summary>team name to the user's privilege in it</summary>
        public Dictionary<string, string> Teams { get; set; }
    }
}
