namespace Pelteza.MAPI.Helper
{
    /// <summary>
    /// E-mail messages of the programs, sent through the mail client
    /// </summary>
    public class EmailHelper
    {
        /// <summary>
        /// Opens the mail client's compose window with a feedback message about the program
        /// named by title; the user fills in the address.
        /// </summary>
        public static void SendFeedback(string title)
        {
            MAPI mapi = new MAPI();
            mapi.SendMailPopup(string.Format(Pelteza.Helper.Resources.FEEDBACK_SUBJECT, title), Pelteza.Helper.Resources.FEEDBACK_BODY);
        }
    }
}
