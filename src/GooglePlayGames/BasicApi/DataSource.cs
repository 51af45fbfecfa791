/*
 * Selects whether reads may use cached data or must query the network.
 */
namespace GooglePlayGames.BasicApi
{
    using UnityEngine.SocialPlatforms;

    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly,
    }
}
