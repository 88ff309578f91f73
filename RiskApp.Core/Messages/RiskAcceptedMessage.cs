/*
 * Payload-free messenger signal carrying only its sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class RiskAcceptedMessage : BaseMessage
    {
        public RiskAcceptedMessage(object sender) : base(sender)
        {
        }
    }
}
