namespace Server.Localization
{
    /// <summary>
    /// One row of the Translations table: an English UI string and how its controller shows it.
    /// Two rows are the same key when their source string and controller name are the same.
    /// </summary>
    public class TranslationRowType
    {
        public string Source_string { get; set; }
        public string Controller_name { get; set; }
        public double Max_witdh { get; set; }
        public string Font_weight { get; set; }
        public string Font_family { get; set; }
        public string Font_style { get; set; }
        public string Font_stretch { get; set; }
        public double Font_size { get; set; }
        public int Index { get; set; }
        public bool Is_english_validation { get; set; }

        public TranslationRowType(string source_string, string controller_name, double max_witdh, string font_weight, string font_family,
            string font_style, string font_stretch, double font_size, int index, bool is_english_validation)
        {
            Source_string = source_string;
            Controller_name = controller_name;
            Max_witdh = max_witdh;
            Font_weight = font_weight;
            Font_family = font_family;
            Font_style = font_style;
            Font_stretch = font_stretch;
            Font_size = font_size;
            Index = index;
            Is_english_validation = is_english_validation;
        }

        public override bool Equals(object obj)
        {
            return obj is TranslationRowType row && row.Source_string == Source_string && row.Controller_name == Controller_name;
        }

        public override int GetHashCode()
        {
            return (Source_string + "\n" + Controller_name).GetHashCode();
        }
    }
}
