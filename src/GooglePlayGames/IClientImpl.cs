/*
 * Declares how a client creates its platform configuration and a token client, the latter taking a
 * reset flag.
 */
using System.Runtime.CompilerServices;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();
        TokenClient CreateTokenClient(bool reset);
    }
}
