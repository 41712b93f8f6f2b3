// Plain stand-in for the AdFresca ad network's manager, written from this game's call: no network; it
// counts the sessions started so a run can read it.
public static class AdFrescaManager
{
	public static int Sessions;
	public static void AdFrescaStartSession() { Sessions++; }
}
