/*
 * Android's IUserInteraction implementation; its body declares no members.
 */
using Chance.MvvmCross.Plugins.UserInteraction;

namespace RiskApp.Droid.Services
{
    public class FormsUserInteraction : IUserInteraction
    {
    }
}
