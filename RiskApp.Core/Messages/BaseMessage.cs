/*
 * Base for the app's messenger messages, adding a settable view mode to the sender MvxMessage
 * requires.
 */
using MvvmCross.Plugins.Messenger;
using RiskApp.Models.Enums;


namespace RiskApp.Core.Messages
{
    public class BaseMessage : MvxMessage
    {
        public ViewMode ViewMode { get; set; }

        public BaseMessage(object sender)
            : base(sender)
        {
        }
    }
}
