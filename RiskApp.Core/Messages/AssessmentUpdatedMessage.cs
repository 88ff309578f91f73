/*
 * Payload-free messenger signal; subscribers get only the sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class AssessmentUpdatedMessage : BaseMessage
    {
        public AssessmentUpdatedMessage(object sender) : base(sender)
        {
        }
    }
}
