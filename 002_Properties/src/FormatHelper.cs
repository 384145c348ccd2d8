/*
 * Turns elapsed time into localized text, maps Twitterizer RequestResult values to localized
 * messages, and resizes an image to fill a fixed box. The two text methods first reload every
 * message field from Localizer.Resources through _InitializeGenericStrings. They then pick one
 * field and, where it takes a placeholder, format a number into it. The image method shares no
 * state with them.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using Twitterizer;

internal sealed class FormatHelper
{

    #region Constructores
    public FormatHelper()
    { 
    
    }
    #endregion

    #region Miembros
    private static string _TW_HoursAgo = string.Empty;
    private static string _TW_MinutesAgo = string.Empty;
    private static string _TW_OverMinutesAgo = string.Empty;
    private static string _TW_SecondsAgo = string.Empty;
    private static string _TW_LessMinutes = string.Empty;
    private static string _TW_AuthNotExist = string.Empty;
    private static string _TW_AuthDenied = string.Empty;
    private static string _TW_CouldnotAuthenticate = string.Empty;
    private static string _TW_NotMutual = string.Empty;
    private static string _TW_FriendNotExist = string.Empty;
    private static string _TW_NotExistOverlay = string.Empty;
    private static string _TW_NotExistSuspended = string.Empty;
    private static string _TW_NotExist = string.Empty;
    #endregion

    #region Métodos o funciones
    /// <summary>
    /// Picks the largest unit whose TimeSpan component is positive and formats that number into the
    /// matching resource string. For example, 1 day 3 hours reports 1 with the TW_OVERMINUTESAGO
    /// text, and 2 hours 5 minutes reports 2 with TW_HOURSAGO.
    /// </summary>
    public static string FormatElapsed(DateTime argDateTime)
    {
        _InitializeGenericStrings();

        // Measured against the local clock, so argDateTime is expected in local time.
        TimeSpan intervalo = DateTime.Now - argDateTime;

        if (intervalo.Days > 0)
        {
            return String.Format(_TW_OverMinutesAgo, intervalo.Days);
        }

        if (intervalo.Hours > 0)
        {
            return String.Format(_TW_HoursAgo, intervalo.Hours);
        }

        if (intervalo.Minutes > 0)
        {
            return String.Format(_TW_MinutesAgo, intervalo.Minutes);
        }

        if (intervalo.Seconds > 0)
        {
            return String.Format(_TW_SecondsAgo, intervalo.Seconds);
        }

        // Reached when every component is zero or negative, as for a time under one second or one
        // in the future.
        return _TW_LessMinutes;
    }

    /// <summary>
    /// Scales by the larger of the two ratios so the image covers the whole box, then centers it
    /// and lets the overflow fall outside. The input image is not disposed, and the caller owns the
    /// returned bitmap.
    /// </summary>
    public static Image ResizeImageToFill(Image imgPhoto, int Width, int Height)
    {
        int sourceWidth = imgPhoto.Width;
        int sourceHeight = imgPhoto.Height;
        float nPercent = 0;
        float nPercentW = 0;
        float nPercentH = 0;

        nPercentW = ((float)Width / (float)sourceWidth);
        nPercentH = ((float)Height / (float)sourceHeight);

        nPercent = Math.Max(nPercentH, nPercentW);

        int destWidth = (int)(sourceWidth * nPercent);
        int destHeight = (int)(sourceHeight * nPercent);

        Bitmap resultado = new Bitmap(Width, Height,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);

        using (Graphics grPhoto = Graphics.FromImage(resultado))
        {

            // Negative offsets center the oversized image. A 200x100 source drawn into 50x50
            // scales by 0.5 to 100x50, which gives a horizontal offset of (100-50)/-2 = -25 and a
            // vertical one of 0, so 25 px is cut from each side.
            int AjusteVertical = (destHeight - Height) / -2;
            int AjusteHorizontal = (destWidth - Width) / -2;

            grPhoto.InterpolationMode =
                    InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(AjusteHorizontal, AjusteVertical, destWidth, destHeight),
                new Rectangle(0, 0, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);
        }

        return resultado;
    }

    private static void _InitializeGenericStrings()
    {
        _TW_MinutesAgo = Localizer.Resources.GetString("TW_MINUTESAGO");
        _TW_HoursAgo = Localizer.Resources.GetString("TW_HOURSAGO");
        _TW_OverMinutesAgo = Localizer.Resources.GetString("TW_OVERMINUTESAGO");
        _TW_SecondsAgo = Localizer.Resources.GetString("TW_SECONDSAGO");
        _TW_LessMinutes = Localizer.Resources.GetString("TW_LESSMINUTES");
        _TW_AuthNotExist = Localizer.Resources.GetString("TW_AUTHNOTEXIST");
        _TW_AuthDenied = Localizer.Resources.GetString("TW_AUTHDENIED");
        _TW_CouldnotAuthenticate = Localizer.Resources.GetString("TW_CANNOTAUTHENTICATE");
        _TW_NotMutual = Localizer.Resources.GetString("TW_NOTMUTUAL");
        _TW_FriendNotExist = Localizer.Resources.GetString("TW_FRIENDNOTEXIST");
        _TW_NotExistOverlay = Localizer.Resources.GetString("TW_NOTEXISTOVERLAY");
        _TW_NotExistSuspended = Localizer.Resources.GetString("TW_NOTEXISTSUSPENDED");
        _TW_NotExist = Localizer.Resources.GetString("TW_NOTEXIST");
    }

    /// <summary>
    /// Each listed RequestResult returns its own resource string from the freshly reloaded fields,
    /// and any other value falls through to the TW_NOTEXIST text.
    /// </summary>
    public static string GetErrorMessage(RequestResult requestResult)
    {
        _InitializeGenericStrings();
        
        switch (requestResult)
        {
            case RequestResult.Unauthorized:
                return _TW_AuthNotExist;

            case RequestResult.RateLimited:
                return _TW_AuthDenied;

            case RequestResult.ConnectionFailure:
                return _TW_CouldnotAuthenticate;

            case RequestResult.TwitterIsDown:
                return _TW_NotMutual;

            case RequestResult.TwitterIsOverloaded:
                return _TW_FriendNotExist;

            case RequestResult.Unknown:
                return _TW_NotExistOverlay;

            case RequestResult.NotAcceptable:
                return _TW_NotExistSuspended;

            default:
                return _TW_NotExist;
        }            
    }
    #endregion
}
