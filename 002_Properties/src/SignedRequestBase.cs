/*
 * Builds request signatures from a consumer key, an optional token and their secrets. Query
 * parameters taken from the URL are merged with the protocol fields, sorted, and joined into a
 * normalized parameter string. That string, the upper-cased HTTP method and the normalized URL are
 * then combined into a signature base. SignUrlWithMethod either hashes that base with HMAC-SHA1,
 * keyed by the percent-encoded consumer and token secrets, or returns the URL-encoded secrets
 * directly. Timestamp and nonce helpers supply the per-request values the base includes.
 */
#region Using Directives
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

#endregion

public partial class SignedRequestBase
{
    /// <summary>
    /// Kept per instance rather than created per call, because Random instances created in quick
    /// succession can share a time-based seed and repeat values.
    /// </summary>
    protected Random random = new Random();
    /// <summary>
    /// Characters that PercentEncode copies unchanged; every other character is escaped.
    /// </summary>
    protected string unreservedChars = StringLookup.DecodeString(-1993587851);

    #region Metodos

    public SignedRequestBase()
    {
    }

    /// <summary>
    /// Hashes the ASCII bytes of the data and returns the digest as Base64. Encoding.ASCII turns
    /// any non-ASCII character into '?' before hashing.
    /// </summary>
    private string HashToBase64(HashAlgorithm hashAlgorithm, string data)
    {
        if (hashAlgorithm == null)
        {
            throw new ArgumentNullException(StringLookup.DecodeString(-1993588435));
        }
        // Empty input is rejected the same way as null, so a signature is never computed over an
        // empty base.
        if (string.IsNullOrEmpty(data))
        {
            throw new ArgumentNullException(StringLookup.DecodeString(-1993588287));
        }
        byte[] dataBuffer = Encoding.ASCII.GetBytes(data);
        byte[] hashBytes = hashAlgorithm.ComputeHash(dataBuffer);
        return Convert.ToBase64String(hashBytes);
    }

    /// <summary>
    /// Splits a raw query into name/value pairs without decoding them. If the query starts with the
    /// decoded prefix, that first character is dropped first.
    /// </summary>
    private List<QueryParameter> ParseQueryParameters(string query)
    {
        if (query.StartsWith(StringLookup.DecodeString(-1993588274)))
        {
            query = query.Remove(0, 1);
        }
        List<QueryParameter> result = new List<QueryParameter>();
        if (!string.IsNullOrEmpty(query))
        {
            string[] pairs = query.Split('&');
            foreach (string pair in pairs)
            {
                // Empty pieces, such as the middle of 'a=1&&b=2', and pieces starting with the
                // decoded prefix are skipped, so they never reach the signature.
                if ((!(string.IsNullOrEmpty(pair) || pair.StartsWith(StringLookup.DecodeString(-1993588234)))))
                {
                    if (pair.IndexOf('=') > -1)
                    {
                        // Only the first two pieces are kept, so 'a=b=c' yields name 'a' and value
                        // 'b'. A piece with no '=' gets an empty value.
                        string[] parts = pair.Split('=');
                        result.Add(new QueryParameter(parts[0], parts[1]));
                    }
                    else
                    {
                        result.Add(new QueryParameter(pair, string.Empty));
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Works on UTF-16 characters, not UTF-8 bytes. An unlisted character becomes '%' followed by
    /// its character code formatted by the decoded pattern, giving one escape per character.
    /// </summary>
    protected string PercentEncode(string value)
    {
        StringBuilder encoded = new StringBuilder();
        foreach (char symbol in value)
        {
            if (unreservedChars.IndexOf(symbol) != -1)
            {
                encoded.Append(symbol);
            }
            else
            {
                encoded.Append(string.Concat('%', string.Format(StringLookup.DecodeString(-1993588255), (int)symbol)));
            }
        }
        return encoded.ToString();
    }

    /// <summary>
    /// Formats each pair with the decoded pattern and puts the decoded separator only between
    /// pairs, so nothing trails the last pair. An empty list gives an empty string.
    /// </summary>
    protected string BuildQueryString(IList<QueryParameter> parameters)
    {
        StringBuilder builder = new StringBuilder();
        QueryParameter parameter = null;
        for (int index = 0; index < parameters.Count; index++)
        {
            parameter = parameters[index];
            builder.AppendFormat(StringLookup.DecodeString(-1993588244), parameter.GetName(), parameter.GetValue());
            if (index < (parameters.Count - 1))
            {
                builder.Append(StringLookup.DecodeString(-1993588322));
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Returns the text to be signed. Through the out parameters it also hands back the normalized
    /// URL and parameter string, which SendRequest reuses to build the actual request. A null token
    /// or token secret becomes empty, while a missing consumer key, method or signature type
    /// throws.
    /// </summary>
    public string BuildSignatureBase(Uri url, string consumerKey, string token, string tokenSecret, string httpMethod, string timeStamp, string nonce, string verifier, string signatureType, out string normalizedUrl, out string normalizedRequestParameters)
    {
        if (token == null)
        {
            token = string.Empty;
        }
        if (tokenSecret == null)
        {
            tokenSecret = string.Empty;
        }
        if (string.IsNullOrEmpty(consumerKey))
        {
            throw new ArgumentNullException(StringLookup.DecodeString(-1993588346));
        }
        if (string.IsNullOrEmpty(httpMethod))
        {
            throw new ArgumentNullException(StringLookup.DecodeString(-1993588300));
        }
        if (string.IsNullOrEmpty(signatureType))
        {
            throw new ArgumentNullException(StringLookup.DecodeString(-1993588309));
        }
        normalizedUrl = null;
        normalizedRequestParameters = null;
        // The URL's own parameters come first, then the fixed protocol fields; token and verifier
        // are added only when non-empty. The sort runs after everything has been added, so
        // insertion order does not matter.
        List<QueryParameter> parameters = ParseQueryParameters(url.Query);
        parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588129), StringLookup.DecodeString(-1993588109)));
        parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588103), nonce));
        parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588113), timeStamp));
        parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588223), signatureType));
        parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588164), consumerKey));
        if (!string.IsNullOrEmpty(token))
        {
            parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588005), token));
        }
        if (!string.IsNullOrEmpty(verifier))
        {
            parameters.Add(new QueryParameter(StringLookup.DecodeString(-1993588023), verifier));
        }
        // Orders by name with ordinal comparison, and by value when names are equal, so repeated
        // names come out in a fixed byte-wise order.
        parameters.Sort(new QueryParameterComparer());
        normalizedUrl = string.Format(StringLookup.DecodeString(-1993587972), url.Scheme, url.Host);
        // A port is added only when it is not the default one for the scheme, that is 80 for the
        // first decoded scheme and 443 for the second. For example, port 8080 is always appended.
        if (((url.Scheme == StringLookup.DecodeString(-1993587988)) && (url.Port == 80)) || ((url.Scheme == StringLookup.DecodeString(-1993588071)) && (url.Port == 443)))
        {
        }
        else
        {
            normalizedUrl = string.Concat(normalizedUrl, StringLookup.DecodeString(-1993581497), url.Port);
        }
        // Only the path is appended; the query travels in the sorted parameter string instead.
        normalizedUrl = string.Concat(normalizedUrl, url.AbsolutePath);
        normalizedRequestParameters = BuildQueryString(parameters);
        StringBuilder signatureBase = new StringBuilder();
        // The three parts go in this order: upper-cased method, percent-encoded URL,
        // percent-encoded parameter string.
        signatureBase.AppendFormat(StringLookup.DecodeString(-1993588091), httpMethod.ToUpper());
        signatureBase.AppendFormat(StringLookup.DecodeString(-1993588091), PercentEncode(normalizedUrl));
        signatureBase.AppendFormat(StringLookup.DecodeString(-1993588046), PercentEncode(normalizedRequestParameters));
        return signatureBase.ToString();
    }

    public string ComputeSignature(string signatureBase, HashAlgorithm hash)
    {
        // The hash object decides the algorithm and must already carry its key.
        return HashToBase64(hash, signatureBase);
    }

    public string SignUrl(Uri url, string consumerKey, string consumerSecret, string token, string tokenSecret, string httpMethod, string timeStamp, string nonce, string verifier, out string normalizedUrl, out string normalizedRequestParameters)
    {
        // Shorthand that always signs with HMAC-SHA1.
        return SignUrlWithMethod(url, consumerKey, consumerSecret, token, tokenSecret, httpMethod, timeStamp, nonce, verifier, SignatureMethod.HMACSHA1, out normalizedUrl, out normalizedRequestParameters);
    }

    public string SignUrlWithMethod(Uri url, string consumerKey, string consumerSecret, string token, string tokenSecret, string httpMethod, string timeStamp, string nonce, string verifier, SignatureMethod signatureMethod, out string normalizedUrl, out string normalizedRequestParameters)
    {
        normalizedUrl = null;
        normalizedRequestParameters = null;
        switch (signatureMethod)
        {
            case SignatureMethod.PLAINTEXT:
                // No signature base is built here, so both out values stay null; the result is the
                // two secrets, formatted and URL-encoded.
                return global::System.Web.HttpUtility.UrlEncode(string.Format(StringLookup.DecodeString(-1993588040), consumerSecret, tokenSecret));
            case SignatureMethod.HMACSHA1:
                string signatureBase = this.BuildSignatureBase(url, consumerKey, token, tokenSecret, httpMethod, timeStamp, nonce, verifier, StringLookup.DecodeString(-1993588054), out normalizedUrl, out normalizedRequestParameters);
                HMACSHA1 hmacsha1 = new HMACSHA1();
                // The key is the percent-encoded consumer secret and token secret, joined by the
                // decoded pattern. A null or empty token secret contributes an empty part, so the
                // same call works before any token exists.
                hmacsha1.Key = Encoding.ASCII.GetBytes(string.Format(StringLookup.DecodeString(-1993588040), this.PercentEncode(consumerSecret), string.IsNullOrEmpty(tokenSecret) ? string.Empty : this.PercentEncode(tokenSecret)));
                return this.ComputeSignature(signatureBase, hmacsha1);
        }
        // Reached by any enum value not handled above.
        throw new ArgumentException(StringLookup.DecodeString(-1993587878), StringLookup.DecodeString(-1993588309));
    }

    public virtual string GenerateTimestamp()
    {
        // Whole seconds since the Unix epoch, measured from UTC. Convert.ToInt64 rounds the
        // fractional seconds to the nearest whole second rather than truncating them.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }

    public virtual string GenerateNonce()
    {
        // Yields 123400 to 9999998 inclusive, because Random.Next excludes its upper bound.
        return random.Next(123400, 9999999).ToString();
    }

    #endregion

    #region Clases

    protected sealed partial class QueryParameter
    {
        private string name;
        private string value;

        public QueryParameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }

    protected sealed class QueryParameterComparer : IComparer<QueryParameter>
    {
        public QueryParameterComparer()
        {
        }

        public int Compare(QueryParameter first, QueryParameter second)
        {
            // Names are checked for equality first, and values decide order only among equal
            // names. CompareOrdinal sorts a null value before any non-null one.
            if (first.GetName() == second.GetName())
            {
                return string.CompareOrdinal(first.GetValue(), second.GetValue());
            }
            else
            {
                return string.CompareOrdinal(first.GetName(), second.GetName());
            }
        }
    }

    #endregion
}
