/*
 * Messenger signal adding no data to the inherited sender and mode.
 */
namespace RiskApp.Core.Messages
{
    public class ProposedControlEditedMessage : BaseMessage
    {
        public ProposedControlEditedMessage(object sender) : base(sender)
        {
        }
    }
}
