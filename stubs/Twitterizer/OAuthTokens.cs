// Stand-in for the Twitterizer library: not the real package. See README.md, "Stand-ins".
namespace Twitterizer
{
    /// <summary>
    /// The consumer pair of the program and the access pair of one account.
    /// </summary>
    public class OAuthTokens
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string AccessToken { get; set; }
        public string AccessTokenSecret { get; set; }
    }

    /// <summary>
    /// How a call to the service ended.
    /// </summary>
    public enum RequestResult
    {
        Success,
        FileNotFound,
        Unauthorized,
        NotAcceptable,
        RateLimited,
        TwitterIsDown,
        TwitterIsOverloaded,
        ConnectionFailure,
        Unknown
    }

    /// <summary>
    /// The result of one call: how it ended and, on success, the object it returned.
    /// </summary>
    public class TwitterResponse<T>
    {
        public RequestResult Result { get; set; }
        public T ResponseObject { get; set; }
    }
}
