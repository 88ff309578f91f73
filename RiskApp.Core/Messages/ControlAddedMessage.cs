/*
 * Messenger signal with no own fields; carries sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class ControlAddedMessage : BaseMessage
    {
        public ControlAddedMessage(object sender) : base(sender)
        {
        }
    }
}
