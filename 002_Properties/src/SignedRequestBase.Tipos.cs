public partial class SignedRequestBase
{
    #region Enumeradores

    /// <summary>
    /// HMACSHA1 is declared first, so it has value 0 and is the default of any field of this type
    /// left unset.
    /// </summary>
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
        public string GetName()
        {
            // Returns the stored field as it is, with no encoding applied here.
            return this.name;
        }

        /// <summary>
        /// Valor del parámetro.
        /// </summary>
        public string GetValue()
        {
            return this.value;
        }
    }

    #endregion
}
