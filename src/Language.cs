namespace 有道词典 {
    /// <summary>
    /// Class that represents a language
    /// </summary>
    public class Language {
        /// <summary>
        /// The language code used to identify the language
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The language name.
        /// </summary>
        public string Name { get; set; }
    }
}
