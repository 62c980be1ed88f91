// Stand-ins for Google Play Games (GooglePlayGames) and Google Analytics (GoogleAnalyticsV3); not the
// plug-ins. Each call logs what it would send or show.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public EventsClient Events { get; } = new EventsClient();
        public void SignOut()
        {
            Social.user.authenticated = false;
            Debug.Log("PlayGames.SignOut");
        }
        public void ShowLeaderboardUI(string leaderboard) { Debug.Log("PlayGames.ShowLeaderboardUI " + leaderboard); }
    }

    public class EventsClient
    {
        public void IncrementEvent(string eventId, uint steps) { Debug.Log($"PlayGames.IncrementEvent {eventId} {steps}"); }
    }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
    /// <summary>
    /// Only category and action are logged; nothing reaches Analytics.
    /// </summary>
    public void LogEvent(EventHitBuilder hit) { Debug.Log($"Analytics event {hit.category}/{hit.action}"); }
    public void LogTransaction(TransactionHitBuilder hit) { Debug.Log($"Analytics transaction {hit.id} {hit.revenue}"); }
}

public class EventHitBuilder
{
    internal string category, action;
    public EventHitBuilder SetEventCategory(string value) { category = value; return this; }
    public EventHitBuilder SetEventAction(string value) { action = value; return this; }
}

public class TransactionHitBuilder
{
    internal string id;
    internal double revenue;
    public TransactionHitBuilder SetTransactionID(string value) { id = value; return this; }
    /// <summary>
    /// Affiliation, tax and shipping are dropped here, while the plug-in's builder keeps them for
    /// the hit.
    /// </summary>
    public TransactionHitBuilder SetAffiliation(string value) { return this; }
    public TransactionHitBuilder SetRevenue(double value) { revenue = value; return this; }
    public TransactionHitBuilder SetTax(double value) { return this; }
    public TransactionHitBuilder SetShipping(double value) { return this; }
}
