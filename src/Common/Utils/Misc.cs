using System;

namespace Common.Utils
{
    /// <summary>
    /// Small helpers shared by the managers.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Unix time now, in whole seconds.
        /// </summary>
        public static int GetTimeStamp()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
