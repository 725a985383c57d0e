// Stand-in for the Google Analytics plug-in: Tracker only holds one.
public class GoogleAnalyticsV4 : UnityEngine.MonoBehaviour { }
