using System;

namespace RiskApp.Core.Infrastructure
{
    /// <summary>
    /// Shows a yes/no question; the page runs acceptedAction on yes, otherwise canceledAction.
    /// </summary>
    public delegate void DisplayYesNoAlertDelegate(string title, string message, Action acceptedAction = null, Action canceledAction = null);
}
