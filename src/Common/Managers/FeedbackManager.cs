using System;
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Hands the player's feedback to support as an e-mail.
    /// </summary>
    public class FeedbackManager : Manager
    {
        public string supportAddress = "support@example.com";

        public void SendFeedback(string text)
        {
            Application.OpenURL("mailto:" + supportAddress + "?body=" + Uri.EscapeDataString(text));
        }
    }
}
