/*
 * Declares a progress-report delegate and a token interface for getting an email, an access token
 * and an ID token, and for setting rationale text.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
    
    
    internal interface TokenClient
    {
        string GetEmail();
        
        string GetAccessToken();

        /// <summary>
        /// The ID token comes back through the callback rather than as a return value.
        /// </summary>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
