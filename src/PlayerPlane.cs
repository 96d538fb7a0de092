using UnityEngine;

/// <summary>
/// The player's plane: fires on GameEvents.OnShoot at its fire rate and loses armor to enemy shots.
/// </summary>
public class PlayerPlane : MonoBehaviour {
    public PlaneStats Stats;
    public Transform BulletPrefab;

    private int _armor;
    private float _nextShot;

    void OnEnable() {
        GameEvents.OnShoot += Shoot;
    }

    void OnDisable() {
        GameEvents.OnShoot -= Shoot;
    }

    public void UpdateStats() {
        _armor = Stats.Armor;
    }

    private void Shoot() {
        if (Time.time < _nextShot) {
            return;
        }
        _nextShot = Time.time + Stats.FireRate;

        Transform shot = F3DPool.instance.Spawn(BulletPrefab, transform.position);
        shot.GetComponent<Bullet>().Damage = Stats.Damage;
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag != "EnemyBullet") {
            return;
        }
        _armor -= other.GetComponent<Bullet>().Damage;
        F3DPool.instance.Despawn(other.transform);
        GameEvents.ArmorChange(_armor);

        if (_armor <= 0) {
            GameEvents.PlayerDestroyed();
            Destroy(gameObject);
        }
    }
}
