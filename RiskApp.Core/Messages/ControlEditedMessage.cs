/*
 * Payload-free messenger signal; only sender and inherited view mode travel.
 */
namespace RiskApp.Core.Messages
{
    public class ControlEditedMessage : BaseMessage
    {
        public ControlEditedMessage(object sender) : base(sender)
        {
        }
    }
}
