// Stand-in for the Twitterizer library: not the real package. See README.md, "Stand-ins".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Twitterizer
{
    /// <summary>
    /// One direct message between two users.
    /// </summary>
    public class TwitterDirectMessage
    {
        public decimal Id { get; set; }
        public string SenderScreenName { get; set; }
        public string RecipientScreenName { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// The messages the account received, newest first.
        /// </summary>
        public static TwitterResponse<List<TwitterDirectMessage>> Received(OAuthTokens tokens)
        {
            return ServiceData.Call(tokens, false, (data, user) => data.Messages
                .Where(m => m.RecipientScreenName == user.ScreenName)
                .OrderByDescending(m => m.CreatedDate).ToList());
        }

        /// <summary>
        /// The messages the account sent, newest first.
        /// </summary>
        public static TwitterResponse<List<TwitterDirectMessage>> Sent(OAuthTokens tokens)
        {
            return ServiceData.Call(tokens, false, (data, user) => data.Messages
                .Where(m => m.SenderScreenName == user.ScreenName)
                .OrderByDescending(m => m.CreatedDate).ToList());
        }

        /// <summary>
        /// Deletes a message of which the account is the sender or the recipient. An unknown id
        /// gives FileNotFound, someone else's message Unauthorized, and the file is left alone.
        /// </summary>
        public static TwitterResponse<TwitterDirectMessage> Delete(OAuthTokens tokens, decimal id)
        {
            return ServiceData.Call(tokens, true, (data, user) =>
            {
                TwitterDirectMessage borrado = data.Messages.FirstOrDefault(m => m.Id == id);
                if (borrado == null)
                    throw new ServiceException(RequestResult.FileNotFound);
                if (borrado.SenderScreenName != user.ScreenName && borrado.RecipientScreenName != user.ScreenName)
                    throw new ServiceException(RequestResult.Unauthorized);
                data.Messages.Remove(borrado);
                return borrado;
            });
        }
    }
}
