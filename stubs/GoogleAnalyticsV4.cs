// Stand-in for the analytics service (GoogleAnalyticsV4): nothing is sent; each screen is logged.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}
