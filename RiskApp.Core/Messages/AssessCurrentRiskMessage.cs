/*
 * Messenger signal without its own payload, beyond sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class AssessCurrentRiskMessage : BaseMessage
    {
        public AssessCurrentRiskMessage(object sender) : base(sender)
        {
        }
    }
}
