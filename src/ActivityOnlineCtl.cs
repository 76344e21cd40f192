using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Online activity state: whether a run is in progress, the texts of the activity counters, and the
/// achievement ranks reached since they were last shown.
/// </summary>
public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl>
{
    public bool pIsGame;
    public string AddCharsFirst = string.Empty;
    public string AddCharsSecond = string.Empty;
    public string AddCharsThird = string.Empty;
    public string AddCharsFourth = string.Empty;
    public string AddCharsFifth = string.Empty;

    private List<KeyValuePair<int, int>> mTempList = new List<KeyValuePair<int, int>>();

    public void AddDataInTempList(int achieveType, int rank)
    {
        mTempList.Add(new KeyValuePair<int, int>(achieveType, rank));
    }
}
