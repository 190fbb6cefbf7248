/*
 * Holds one tag read by WordAnalyzer.GetXMLMark: its full text, the name GetMarkName cuts from it,
 * and the kind that decides how GetSingleMarkString pairs it.
 */
namespace Prisavia.Report
{
    public class XMLMarkEntry
    {
        private string markName;

        public string MarkName
        {
            get { return markName; }
            set { markName = value; }
        }
        private string outText;

        public string OutText
        {
            get { return outText; }
            set { outText = value; }
        }

        private MarkKind markKind;

        public MarkKind MarkKind
        {
            get { return markKind; }
            set { markKind = value; }

        }
    }
}
