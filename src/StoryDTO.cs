/*
 * A serializable level setup passed as scene config, holding the level number, diamond reward,
 * enemy groups with stats and chase settings, and the player prefab.
 */
using System;
using Midelio;
using UnityEngine;

[Serializable]
public class StoryDTO : ISceneDTO
{
    public int LevelNumber;
    public int DiamondsReward;
    public EnemyLevel[] enemies;
    public UnityEngine.GameObject playerPrefab;
}

[Serializable]
public class EnemyLevel
{
    public GameObject EnemyPrefab;
    public int Amount;
    public PlaneStats EnemyStats;
    public float EnemyChasingTime = 10;
    public float EnemyChasingProbability = 0.2f;
}
