#if (UNITY_ANDROID || UNITY_IPHONE)

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for a class that gets notifications when endpoints are found or lost.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Indicates that a remote endpoint was discovered.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint details.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Indicates that a remote endpoint has been lost.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}

#endif
