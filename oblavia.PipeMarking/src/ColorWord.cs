namespace oblavia.PipeMarking
{
    /// <summary>
    /// One legend word from pipeContents.xml, with the colour it belongs to.
    /// </summary>
    public class ColorWord
    {
        private string m_Color;
        private string m_Word;

        /// <summary>
        /// The colour is the element name ("red", "yellow", "green" or "blue"); the word is kept as
        /// given (the reader upper-cases it).
        /// </summary>
        public ColorWord(string color, string word)
        {
            m_Color = color;
            m_Word = word;
        }

        public string Color
        {
            get { return m_Color; }
        }

        public string Word
        {
            get { return m_Word; }
        }
    }
}
