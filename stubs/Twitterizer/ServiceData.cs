// Stand-in for the service behind the Twitterizer library: not the real package. It keeps users
// and direct messages in one text file, whose path the environment variable TWITTERIZER_DATA
// gives. See README.md, "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Twitterizer
{
    internal sealed class ServiceException : Exception
    {
        public readonly RequestResult Result;

        public ServiceException(RequestResult result)
        {
            this.Result = result;
        }
    }

    /// <summary>
    /// The data file: one line a record, fields split by tabs, lines starting with # ignored.
    /// <code>
    /// user  screenName  accessToken  accessTokenSecret  friends  followers  statuses  picture
    /// dm    id  sender  recipient  yyyy-MM-ddTHH:mm:ss  text
    /// </code>
    /// The picture path is relative to the file's folder. In a text, \n stands for a line break,
    /// \t for a tab and \\ for a backslash.
    /// </summary>
    internal sealed class ServiceData
    {
        public const string Variable = "TWITTERIZER_DATA";
        private const string Fecha = "yyyy-MM-ddTHH:mm:ss";

        public readonly List<TwitterUser> Users = new List<TwitterUser>();
        public readonly List<TwitterDirectMessage> Messages = new List<TwitterDirectMessage>();

        /// <summary>
        /// Reads the file, finds the account that owns the tokens and runs the call on it; a call
        /// that changes data writes the file back. An unreadable file gives ConnectionFailure and
        /// unknown tokens give Unauthorized.
        /// </summary>
        public static TwitterResponse<T> Call<T>(OAuthTokens tokens, bool writes, Func<ServiceData, TwitterUser, T> call)
        {
            TwitterResponse<T> response = new TwitterResponse<T>();
            string path = Environment.GetEnvironmentVariable(Variable);
            ServiceData data;
            try
            {
                data = Read(path);
            }
            catch (Exception)
            {
                response.Result = RequestResult.ConnectionFailure;
                return response;
            }
            TwitterUser user = tokens == null ? null : data.Users.FirstOrDefault(u =>
                !string.IsNullOrEmpty(u.AccessToken) && u.AccessToken == tokens.AccessToken && u.AccessTokenSecret == tokens.AccessTokenSecret);
            if (user == null)
            {
                response.Result = RequestResult.Unauthorized;
                return response;
            }
            try
            {
                response.ResponseObject = call(data, user);
                if (writes)
                {
                    data.Write(path);
                }
                response.Result = RequestResult.Success;
            }
            catch (ServiceException ex)
            {
                response.Result = ex.Result;
            }
            catch (IOException)
            {
                response.Result = RequestResult.ConnectionFailure;
            }
            return response;
        }

        private static ServiceData Read(string path)
        {
            ServiceData data = new ServiceData();
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split('\t');
                if (f[0] == "user")
                {
                    data.Users.Add(new TwitterUser
                    {
                        ScreenName = f[1],
                        AccessToken = f[2],
                        AccessTokenSecret = f[3],
                        NumberOfFriends = int.Parse(f[4], CultureInfo.InvariantCulture),
                        NumberOfFollowers = int.Parse(f[5], CultureInfo.InvariantCulture),
                        NumberOfStatuses = int.Parse(f[6], CultureInfo.InvariantCulture),
                        PicturePath = f[7],
                        ProfileImageLocation = new Uri(Path.Combine(folder, f[7])).AbsoluteUri
                    });
                }
                else if (f[0] == "dm")
                {
                    data.Messages.Add(new TwitterDirectMessage
                    {
                        Id = decimal.Parse(f[1], CultureInfo.InvariantCulture),
                        SenderScreenName = f[2],
                        RecipientScreenName = f[3],
                        CreatedDate = DateTime.ParseExact(f[4], Fecha, CultureInfo.InvariantCulture),
                        Text = Unescape(f[5])
                    });
                }
            }
            return data;
        }

        private void Write(string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# user\tscreenName\taccessToken\taccessTokenSecret\tfriends\tfollowers\tstatuses\tpicture");
            foreach (TwitterUser u in this.Users)
            {
                sb.AppendLine(string.Join("\t", "user", u.ScreenName, u.AccessToken, u.AccessTokenSecret,
                    u.NumberOfFriends.ToString(CultureInfo.InvariantCulture), u.NumberOfFollowers.ToString(CultureInfo.InvariantCulture),
                    u.NumberOfStatuses.ToString(CultureInfo.InvariantCulture), u.PicturePath));
            }
            sb.AppendLine("# dm\tid\tsender\trecipient\tdate\ttext");
            foreach (TwitterDirectMessage m in this.Messages)
            {
                sb.AppendLine(string.Join("\t", "dm", m.Id.ToString(CultureInfo.InvariantCulture), m.SenderScreenName, m.RecipientScreenName,
                    m.CreatedDate.ToString(Fecha, CultureInfo.InvariantCulture), Escape(m.Text)));
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char c = text[++i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    sb.Append(text[i]);
                }
            }
            return sb.ToString();
        }
    }
}
