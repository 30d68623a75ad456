/*
 * Holds one purpose entry's text and list position, plus one last-used position shared by every
 * entry.
 */
namespace Trip
{
    public class PurposeItem
    {
        private string _Text;
        private int _Position;
        /// <summary>
        /// Static, so PurposeHandler reads and writes a single value as the file's
        /// LastUsedPosition.
        /// </summary>
        private static int _LastUsedPosition;

        public string Text
        {
            get { return this._Text; }
            set { this._Text = value; }
        }

        public int Position
        {
            get { return this._Position; }
            set { this._Position = value; }
        }

        public static int LastUsedPosition
        {
            get { return PurposeItem._LastUsedPosition; }
            set { PurposeItem._LastUsedPosition = value; }
        }
    }
}
