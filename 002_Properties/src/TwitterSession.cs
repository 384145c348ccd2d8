/*
 * Holds one user's consumer and token credentials and sends signed HTTP calls with them.
 * GetAuthorizeUrl fetches a request token and builds an authorization link, and SetTokens
 * exchanges a token and verifier for an access token and secret. SendRequest folds any body into
 * the URL so its values are signed as parameters. It then lets the base class produce the
 * normalized URL and sorted parameters, appends the signature, and for POST moves that string back
 * into the body. SendWebRequest and ReadResponse carry it over the network. An empty consumer key
 * makes signing throw, so it has to be set before the first request.
 */
#region Using Directives
using System;
using System.Web;
using System.IO;
using System.Net;
using System.Collections.Specialized;

#endregion

public sealed class TwitterSession : SignedRequestBase
{

    #region Atributos

    string consumerKey = string.Empty;
    string consumerSecret = string.Empty;
    string accessToken = string.Empty;
    string tokenSecret = string.Empty;
    string verifier = string.Empty;
    string requestToken = string.Empty;

    #endregion

    #region Enumeradores

    public enum HttpMethod
    {
        GET,
        POST
    }

    #endregion

    #region Metodos

    public TwitterSession()
    {
    }

    public string GetConsumerKey()
    {
        return this.consumerKey;
    }

    public void SetConsumerKey(string value)
    {
        this.consumerKey = value;
    }

    public string GetConsumerSecret()
    {
        return this.consumerSecret;
    }

    public void SetConsumerSecret(string value)
    {
        this.consumerSecret = value;
    }

    public string GetRequestToken()
    {
        return this.requestToken;
    }

    public void SetRequestToken(string value)
    {
        this.requestToken = value;
    }

    public string GetAccessToken()
    {
        return this.accessToken;
    }

    public void SetAccessToken(string value)
    {
        this.accessToken = value;
    }

    public string GetVerifier()
    {
        return this.verifier;
    }

    public void SetVerifier(string value)
    {
        this.verifier = value;
    }

    public string GetTokenSecret()
    {
        return this.tokenSecret;
    }

    public void SetTokenSecret(string value)
    {
        this.tokenSecret = value;
    }

    public string GetAuthorizeUrl()
    {
        string authorizeUrl = null;
        // Signed with whatever access token and secret are stored at this point. Returns null when
        // the reply is empty or lacks the decoded token field; otherwise the token is stored as
        // the request token and appended to a decoded base to form the link.
        string response = SendRequest(HttpMethod.GET, StringLookup.DecodeString(-1993587908), string.Empty);
        if (response.Length > 0)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(response);
            if (query[StringLookup.DecodeString(-1993588005)] != null)
            {
                SetRequestToken(query[StringLookup.DecodeString(-1993588005)]);
                authorizeUrl = StringLookup.DecodeString(-1993587726) + query[StringLookup.DecodeString(-1993588005)];
            }
        }
        return authorizeUrl;
    }

    public void SetTokens(string token, string verifier)
    {
        // The given token is stored first so the exchange call is signed with it and the verifier.
        // Fields present in the reply then replace the stored token and secret, and absent ones
        // leave the earlier values in place.
        SetAccessToken(token);
        this.verifier = verifier;
        string response = SendRequest(HttpMethod.GET, StringLookup.DecodeString(-1993587825), string.Empty);
        if (response.Length > 0)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(response);
            if (query[StringLookup.DecodeString(-1993588005)] != null)
            {
                SetAccessToken(query[StringLookup.DecodeString(-1993588005)]);
            }
            if (query[StringLookup.DecodeString(-1993587618)] != null)
            {
                SetTokenSecret(query[StringLookup.DecodeString(-1993587618)]);
            }
        }
    }

    public string SendRequest(HttpMethod method, string url, string postData)
    {
        string outUrl = string.Empty;
        string queryString = string.Empty;
        string response = string.Empty;
        if (method == HttpMethod.POST)
        {
            if (postData.Length > 0)
            {
                // ParseQueryString already decodes each value, and UrlDecode decodes it once more.
                // For example, 'x%2541' reaches PercentEncode as 'xA'. Keys are passed through
                // without encoding.
                NameValueCollection query = HttpUtility.ParseQueryString(postData);
                postData = string.Empty;
                foreach (string key in query.AllKeys)
                {
                    if (postData.Length > 0)
                    {
                        postData += StringLookup.DecodeString(-1993588322);
                    }
                    query[key] = HttpUtility.UrlDecode(query[key]);
                    query[key] = PercentEncode(query[key]);
                    postData = postData + key + StringLookup.DecodeString(-1993586056) + query[key];
                }
                // The separator depends on whether the decoded query marker appears after the
                // first character. The body is then carried in the URL, so its values are included
                // in the signature.
                if (url.IndexOf(StringLookup.DecodeString(-1993588274)) > 0)
                {
                    url += StringLookup.DecodeString(-1993588322);
                }
                else
                {
                    url += StringLookup.DecodeString(-1993588274);
                }
                url += postData;
            }
        }
        else
        {
            if (method == HttpMethod.GET && !string.IsNullOrEmpty(postData))
            {
                // For GET the body text is appended exactly as given, without re-encoding.
                url = url + StringLookup.DecodeString(-1993588274) + postData;
            }
        }
        Uri uri = new Uri(url);
        string nonce = this.GenerateNonce();
        string timeStamp = this.GenerateTimestamp();
        // The enum's text, GET or POST, is used as the method name in the signature base.
        string signature = SignUrl(uri, GetConsumerKey(), GetConsumerSecret(), GetAccessToken(), GetTokenSecret(), method.ToString(), timeStamp, nonce, GetVerifier(), out outUrl, out queryString);
        // The signature is URL-encoded and added after the sorted parameters, so it is not part of
        // what was signed.
        queryString = queryString + StringLookup.DecodeString(-1993587595) + HttpUtility.UrlEncode(signature);
        // For POST the whole signed parameter string becomes the body and the URL is left without
        // a query. For GET it goes back onto the URL after the decoded marker.
        if (method == HttpMethod.POST)
        {
            postData = queryString;
            queryString = string.Empty;
        }
        if (queryString.Length > 0)
        {
            outUrl += StringLookup.DecodeString(-1993588274);
        }
        response = SendWebRequest(method, outUrl + queryString, postData);
        return response;
    }

    public string SendWebRequest(HttpMethod method, string url, string postData)
    {
        HttpWebRequest webRequest = null;
        StreamWriter requestWriter = null;
        string responseData = string.Empty;
        webRequest = WebRequest.Create(url) as HttpWebRequest;
        webRequest.Method = method.ToString();
        // Without this, a POST would wait for a 100-Continue reply before sending its body. The
        // setting applies to every request that shares this host's ServicePoint.
        webRequest.ServicePoint.Expect100Continue = false;
        if (method == HttpMethod.POST)
        {
            webRequest.ContentType = StringLookup.DecodeString(-1993587603);
            requestWriter = new StreamWriter(webRequest.GetRequestStream());
            try
            {
                requestWriter.Write(postData);
            }
            finally
            {
                // Closing the writer ends the request body, which must happen before the response
                // is requested.
                requestWriter.Close();
            }
        }
        responseData = ReadResponse(webRequest);
        return responseData;
    }

    /// <summary>
    /// GetResponse throws WebException for error statuses, so a failing call reaches the caller as
    /// an exception rather than as a body. The response and the reader are closed on both paths.
    /// </summary>
    public string ReadResponse(HttpWebRequest webRequest)
    {
        StreamReader responseReader = null;
        WebResponse response = null;
        string responseData = string.Empty;
        try
        {
            response = webRequest.GetResponse();
            responseReader = new StreamReader(response.GetResponseStream());
            responseData = responseReader.ReadToEnd();
        }
        finally
        {
            if (response != null)
            {
                response.Close();
            }
            if (responseReader != null)
            {
                responseReader.Close();
            }
        }
        return responseData;
    }

    public void ClearCredentials()
    {
        // Empties all six credential fields; until a consumer key is set again, signing will
        // throw.
        SetVerifier(string.Empty);
        SetTokenSecret(string.Empty);
        SetAccessToken(string.Empty);
        SetRequestToken(string.Empty);
        SetConsumerSecret(string.Empty);
        SetConsumerKey(string.Empty);
    }

    #endregion

}
