using System;
using System.Windows.Forms;

namespace CS_Utility_Lib
{
    /// <summary>
    /// An application message filter that raises MessageReceived for each message before it is
    /// dispatched; a handler that sets Handled keeps the message from going on.
    /// </summary>
    internal class EZMessageFilter : IMessageFilter
    {
        public event MessageReceivedDel MessageReceived;

        public bool PreFilterMessage(ref Message m)
        {
            if (MessageReceived == null)
                return false;
            MessageReceivedEventArgs e = new MessageReceivedEventArgs(m);
            MessageReceived(this, e);
            return e.Handled;
        }

        public delegate void MessageReceivedDel(EZMessageFilter sender, MessageReceivedEventArgs e);
    }

    internal class MessageReceivedEventArgs : EventArgs
    {
        public Message ReceivedMessage { get; private set; }
        public bool Handled { get; set; }

        public MessageReceivedEventArgs(Message ReceivedMessage)
        {
            this.ReceivedMessage = ReceivedMessage;
        }
    }
}
