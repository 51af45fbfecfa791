#if (UNITY_ANDROID || UNITY_IPHONE)

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The API that defines a listener to that is called when a message is received and
    /// when a remote endpoint is disconnected.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Indicates a message has been received from a remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">Data being sent, represented by a byte array.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);

        /// <summary>
        /// Indicates that a remote endpoint has been disconnected.
        /// Dispatched if a connection was closed unexpectedly, such as when the
        /// remote peer crashes.
        /// </summary>
        /// <param name='remoteEndpointId'>Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}

#endif
