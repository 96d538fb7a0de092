/*
 * Serializable description of a map: its image, texts, level, rank and mission objects.
 */
using UnityEngine;

[System.Serializable]
public class Map {

	public Sprite Image;
	public string Name;
	public string Description;
	public int Level;
	public string Rank;
	public GameObject[] Missions;

}
