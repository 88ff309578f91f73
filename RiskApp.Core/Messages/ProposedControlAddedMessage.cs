/*
 * Payload-free messenger signal; its only data are sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class ProposedControlAddedMessage : BaseMessage
    {
        public ProposedControlAddedMessage(object sender) : base(sender)
        {
        }
    }
}
