// Stand-in for the native side of the platform requests (the ad network, Game Center and the store's
// rating page), which is not rebuilt: it keeps every request it is handed, writes a line for each,
// and answers a video ad request through the callback it is handed. It answers nothing else.
using System;
using System.Collections.Generic;

public static class NativePlatform
{
	public static readonly List<(string Type, string Data)> Requests = new List<(string Type, string Data)>();

	// The answer to a video ad request: "true" is the video watched to the end; only a test sets
	// another.
	public static string VideoAnswer = "true";

	public static void Request(string type, string data, Action<string> answer)
	{
		Requests.Add((type, data));
		Console.WriteLine("[native] " + type + " \"" + data + "\"");
		if (type == "Show_Video_Ads" && answer != null)
			answer(VideoAnswer);
	}

	public static void Reset()
	{
		Requests.Clear();
		VideoAnswer = "true";
	}
}
