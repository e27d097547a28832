/*
 * Bundles a message, a count, a fire hazard label and a label record into one object, each
 * readable and writable through a property. Each constructor sets only the fields it takes, so the
 * others keep their defaults of null or zero.
 */
using oblavia.LabelData;

namespace oblavia
{
    public class ilsPrintArgs
    {
        private string message;
        
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        private FireHazardLabel nfpaLabel;

        public FireHazardLabel NFPALabel
        {
            get { return nfpaLabel; }
            set { nfpaLabel = value; }
        }
        private Label label;

        /// <summary>
        /// No constructor sets this field, so it stays null until it is assigned through the
        /// property.
        /// </summary>
        public Label LabelInfo
        {
            get { return label; }
            set { label = value; }
        }
        public ilsPrintArgs(string str)
        {
            message = str;
        }
        public ilsPrintArgs(int i)
        {
            count = i;
        }
        public ilsPrintArgs(string str, int i)
        {
            message = str;
            count = i;
        }

        public ilsPrintArgs(FireHazardLabel lbl, int i)
        {
            nfpaLabel = lbl;
            count = i;
        }

        /// <summary>
        /// Count keeps its default of zero with this constructor.
        /// </summary>
        public ilsPrintArgs(string name, FireHazardLabel lbl)
        {
            message = name;
            nfpaLabel = lbl;
        }
    }
}
