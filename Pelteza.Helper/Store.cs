namespace Pelteza.Helper
{
    /// <summary>
    /// Certificate store locations
    /// </summary>
    public class Store
    {
        /// <summary>
        /// Store location: the current user's stores come first, then the machine's.
        /// </summary>
        public enum STORETYPE
        {
            CURRENTUSER,
            LOCALMACHINE
        }
    }
}
