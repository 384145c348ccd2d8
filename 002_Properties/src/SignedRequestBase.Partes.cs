public partial class SignedRequestBase
{
    #region Enumeradores

    public enum SignatureMethod
    {
        HMACSHA1,
        PLAINTEXT
    }

    #endregion

    #region Clases

    protected sealed partial class QueryParameter
    {
        /// <summary>
        /// Nombre del parámetro.
        /// </summary>
        public string lr()
        {
            return this.lp;
        }

        /// <summary>
        /// Valor del parámetro.
        /// </summary>
        public string ls()
        {
            return this.lq;
        }
    }

    #endregion
}
