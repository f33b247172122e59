/*
 * Holds a numeric message ID paired with its text as a data contract; DataContractSerializer
 * writes MessageID before Message because of their Order values, under the contract name
 * SDK_Message.
 */
using System.Windows;
using System.Windows.Interop;

namespace MLModule
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "SDK_Message")]
    public class SDK_Message
    {
        private int _MessageID;
        private string _Message;

        /// <summary>
        /// Both arguments pass through the property setters, which store them unchanged, so a null
        /// Message is accepted as is.
        /// </summary>
        public SDK_Message(int MessageID, string Message)
        {
            this.MessageID = MessageID;
            this.Message = Message;
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "MessageID", Order = 1)]
        public int MessageID
        {
            get { return _MessageID; }
            set { _MessageID = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Message", Order = 2)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    }
}
