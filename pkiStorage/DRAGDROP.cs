namespace pkiStorage
{
    /// <summary>
    /// What a drag onto the main window carries
    /// </summary>
    public class DRAGDROP
    {
        public enum DRAGTYPE
        {
            FILE_STORAGE
        }
    }
}
