/*
 * Training mission settings that add a duration in seconds and a score to win.
 */
using Midelio;

using UnityEngine;


[System.Serializable]
public class TrainingLevelDTO : MissionDTO {

    public int DurationInSecs;
    public int ScoreToWin;
}
