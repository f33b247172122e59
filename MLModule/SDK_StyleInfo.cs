/*
 * Pairs an integer ID with its text as a data contract named SDK_StyleInfo, serialized with ID
 * first and Text second.
 */
namespace MLModule
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "SDK_StyleInfo")]
    public class SDK_StyleInfo
    {
        private int _ID;
        private string _Text;

        /// <summary>
        /// Stores both arguments unchanged through the setters; a null Text is kept and serialized
        /// as null.
        /// </summary>
        public SDK_StyleInfo(int ID, string Text)
        {
            this.ID = ID;
            this.Text = Text;
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "ID", Order = 1)]

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Text", Order = 2)]

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

    }
}
