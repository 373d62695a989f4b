namespace Pelteza.Helper
{
    /// <summary>
    /// CMS message options
    /// </summary>
    public class Cms
    {
        /// <summary>
        /// Which certificates of the signer's chain go into a CMS
        /// </summary>
        public enum IncludeOptions
        {
            ExcludeChainExceptRoot
        }
    }
}
