// Stand-in for the OneSignal push-notification SDK: SendTag keeps the player's tags in Tags
// instead of sending them to the push service.
using System.Collections.Generic;

public static class OneSignal
{
	public static Dictionary<string, string> Tags = new Dictionary<string, string>();

	public static void SendTag(string key, string value)
	{
		Tags[key] = value;
	}
}
