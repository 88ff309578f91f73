using System;

namespace RiskApp.Core.Infrastructure
{
    /// <summary>
    /// Shows a message with one OK button; the page runs okAction once it is dismissed.
    /// </summary>
    public delegate void DisplayOkAlertDelegate(string title, string message, Action okAction = null);
}
