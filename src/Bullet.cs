using UnityEngine;

/// <summary>
/// A pooled shot; its tag, PlayerBullet or EnemyBullet, tells whose it is.
/// </summary>
public class Bullet : MonoBehaviour {
    public int Damage;
}
