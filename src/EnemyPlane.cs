using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// An enemy plane: flies and fires by its level's stats and dies when player shots use up its armor.
/// </summary>
public class EnemyPlane : MonoBehaviour {
    public Transform BulletPrefab;

    private PlaneStats _stats;
    private int _armor;

    public void UpdateStats(PlaneStats stats) {
        _stats = stats;
        _armor = stats.Armor;
        GetComponent<AeroplaneController>().maxEnginePower = stats.Speed;

        StartCoroutine(FireEverySeconds());
    }

    IEnumerator FireEverySeconds() {
        while (true) {
            yield return new WaitForSeconds(_stats.FireRate);

            Transform shot = F3DPool.instance.Spawn(BulletPrefab, transform.position);
            shot.GetComponent<Bullet>().Damage = _stats.Damage;
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag != "PlayerBullet") {
            return;
        }
        _armor -= other.GetComponent<Bullet>().Damage;
        F3DPool.instance.Despawn(other.transform);

        if (_armor <= 0) {
            GameEvents.EnemyDestroyed(gameObject.tag);
            Destroy(gameObject);
        }
    }
}
