// Stand-in for the TalkingData analytics SDK (global namespace), which this machine lacks:
// each call writes its event to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Debug.Log("TalkingData OnStart " + appId + " " + channelId);
    /// <summary>
    /// Gives the machine name in this stub, not the SDK's own device ID.
    /// </summary>
    public static string GetDeviceId() => Environment.MachineName;
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) =>
        Debug.Log("TalkingData OnEvent " + actionId + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}");
}

public enum ProfileType { ANONYMOUS }

public class TDGAProfile
{
    public static TDGAProfile SetProfile(string profileId)
    {
        Debug.Log("TalkingData SetProfile " + profileId);
        return new TDGAProfile();
    }

    public void SetProfileType(ProfileType type) => Debug.Log("TalkingData SetProfileType " + type);
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => Debug.Log("TalkingData OnBegin " + missionId);
    public static void OnCompleted(string missionId) => Debug.Log("TalkingData OnCompleted " + missionId);
    public static void OnFailed(string missionId, string cause) => Debug.Log("TalkingData OnFailed " + missionId + " " + cause);
}
