using System;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listens for detecting discovery of devices. Available endpoints will be reported
    /// via this listener.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Notifies this listener that the endpoint was found.
        /// </summary>
        /// <param name="discoveredEndpoint">The details of the device found.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Notifies this listener that the endpoint was lost.
        /// </summary>
        /// <param name="lostEndpointId">The endpoint identifier for the device that was lost.</param>
        void OnEndpointLost(String lostEndpointId);
    }
}
