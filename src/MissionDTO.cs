/*
 * Scene data for a mission: map and level numbers, outcome and rewards, plus plane stats and
 * object hidden from the inspector.
 */
using UnityEngine;
using Midelio;

[System.Serializable]
public class MissionDTO : ISceneDTO{

public int MapNumber;
public int LevelNumber;
public bool IsWon;
[HideInInspector] public PlaneStats Stats;
[HideInInspector] public GameObject Plane;
public int XP;
public int Coins;
public int PercentageWonIfLost;
}
