internal sealed partial class Updater
{
    #region Enumeradores

    /// <summary>
    /// Values are numbered from zero in declaration order, so INTERNET_OR_SERVER_ERROR is 0.
    /// </summary>
    public enum UpdateStatus
    {
        INTERNET_OR_SERVER_ERROR,
        UCA_INTERNET_OR_SERVER_ERROR_1,
        UPDATE_SUCCESSFUL
    }

    #endregion
}
