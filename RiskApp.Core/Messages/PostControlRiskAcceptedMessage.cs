/*
 * Messenger signal without own fields, carrying only sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class PostControlRiskAcceptedMessage : BaseMessage
    {
        public PostControlRiskAcceptedMessage(object sender) : base(sender)
        {
        }
    }
}
