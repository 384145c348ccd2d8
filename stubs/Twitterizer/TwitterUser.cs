// Stand-in for the Twitterizer library: not the real package. See README.md, "Stand-ins".
namespace Twitterizer
{
    /// <summary>
    /// One user of the service, as the data file keeps it.
    /// </summary>
    public class TwitterUser
    {
        public string ScreenName { get; set; }
        public int NumberOfFriends { get; set; }
        public int NumberOfFollowers { get; set; }
        public int NumberOfStatuses { get; set; }
        /// <summary>Absolute address of the user's picture (a file URI for a local picture).</summary>
        public string ProfileImageLocation { get; set; }

        internal string AccessToken;
        internal string AccessTokenSecret;
        internal string PicturePath;

        /// <summary>
        /// The user whose access token and secret these are.
        /// </summary>
        public static TwitterResponse<TwitterUser> GetAccount(OAuthTokens tokens)
        {
            return ServiceData.Call(tokens, false, (data, user) => user);
        }

        /// <summary>
        /// Another user, by screen name, with its counts and its picture's location; an unknown
        /// name gives FileNotFound.
        /// </summary>
        public static TwitterResponse<TwitterUser> Lookup(OAuthTokens tokens, string screenName)
        {
            return ServiceData.Call(tokens, false, (data, user) =>
            {
                foreach (TwitterUser otro in data.Users)
                {
                    if (otro.ScreenName == screenName)
                        return otro;
                }
                throw new ServiceException(RequestResult.FileNotFound);
            });
        }
    }

    /// <summary>
    /// Status updates of the account that holds the tokens.
    /// </summary>
    public static class TwitterStatus
    {
        /// <summary>
        /// Posts a status: the user's status count goes up by one. Returns the updated user.
        /// </summary>
        public static TwitterResponse<TwitterUser> Post(OAuthTokens tokens, string text)
        {
            return ServiceData.Call(tokens, true, (data, user) =>
            {
                user.NumberOfStatuses++;
                return user;
            });
        }
    }
}
