using System.Collections.Generic;

namespace Server.Mail
{
    public enum MailFeedbackType { None = 0, Bug = 1, Suggestion = 2, Question = 3 }

    /// <summary>
    /// How the mails of one application and feedback type are sent.
    /// </summary>
    public class MailConfigurationType
    {
        public string Application_type;
        public MailFeedbackType Feedback_type;
        public string Source_mail;
        public string User_name;
        public string Password;
        public int Port;
        public string Smtp;
        public List<string> Mail_adresses;
        public int Max_size;
    }
}
