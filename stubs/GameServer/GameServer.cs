// Stand-in for the game's server, run in process: it keeps what each request sent and answers.
using System.Collections.Generic;
using UnityEngine;

public static class GameServer
{
    public static readonly List<string> PushTokens = new List<string>();
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Received = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static Dictionary<string, string> Send(string api, Dictionary<string, string> fields)
    {
        Received.Add(new KeyValuePair<string, Dictionary<string, string>>(api, fields));
        var shown = new List<string>();
        foreach (KeyValuePair<string, string> field in fields) shown.Add(field.Key + "=" + field.Value);
        Debug.Log("Server: " + api + " received (" + string.Join(", ", shown) + ")");
        if (api == "RegistPushToken")
        {
            string token;
            if (!fields.TryGetValue("token", out token) || string.IsNullOrEmpty(token))
                return new Dictionary<string, string> { { "result", "fail" } };
            if (!PushTokens.Contains(token)) PushTokens.Add(token);
            return new Dictionary<string, string> { { "result", "ok" } };
        }
        return new Dictionary<string, string> { { "result", "unknown api" } };
    }

    public static void Reset()
    {
        PushTokens.Clear();
        Received.Clear();
    }
}
