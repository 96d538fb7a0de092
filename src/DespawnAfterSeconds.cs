/*
 * Each time the object is enabled, it waits SecondsEnabled and then hands its transform back to
 * F3DPool.
 */
using UnityEngine;
using System.Collections;

public class DespawnAfterSeconds : MonoBehaviour {
    public float SecondsEnabled = 5.0f;

    void OnEnable() {
        StartCoroutine(Despawn());
    }

    IEnumerator Despawn() {
        yield return new WaitForSeconds(SecondsEnabled);

        F3DPool.instance.Despawn(transform);
    }
}
