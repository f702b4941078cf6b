namespace Server.Localization
{
    /// <summary>
    /// A translator user: the tabs and the languages the user may work on.
    /// </summary>
    public class RobotoolsTranslateUserType
    {
        public string User_name;
        public string Password;
        public bool Active;
        public bool Translate_tab;
        public bool Version_managemant_tab;
        public bool Admin_managment;
        public string Admin_name;
        public bool German;
        public bool Danish;
        public bool French;
        public bool Italian;
        public bool Norwegian;
        public bool Swedish;
        public bool Dutch;
        public bool English_validation;
        public bool Language_option;
        public bool Export_to_excel;
        public bool Controller_column;
    }
}
