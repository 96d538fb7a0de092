/*
 * Serializable data holding a plane's speed, armor, damage and fire rate.
 */
using UnityEngine;

[System.Serializable]
public class PlaneStats {
    public float Speed;
    public int Armor;
    public int Damage;
    public float FireRate;
}
