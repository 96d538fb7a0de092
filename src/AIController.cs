/*
 * Alternates an enemy plane's target between the player and a circuit at random. One second after
 * Start, Init looks up the object tagged "Player" and the AeroplaneAiControl, then starts a loop
 * that picks a new target at a fixed interval.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Aeroplane;

public class AIController : MonoBehaviour {

    public Transform CircuitTransform;
    private Transform PlayerTransform;
    private AeroplaneAiControl AIControl;

    public float SwitchTargetTimer = 10.0f;
    public float ProbabiltyOfChasingPlayer = 0.5f;

	// Use this for initialization
	void Start () {
        // Because of this delay, StoryLevelController can set SwitchTargetTimer and
        // ProbabiltyOfChasingPlayer right after spawning, before the loop starts.
        Invoke("Init", 1.0f);
	}

    void Init() {
        PlayerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        AIControl = GetComponent<AeroplaneAiControl>();

        StartCoroutine(SwitchTargetEverySeconds());
    }

	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// SwitchTargetTimer is read again on each pass, so the first switch only happens after a full
    /// interval. With probability 0.5, a roll of 0.3 chases the player and a roll of 0.7 follows
    /// the circuit.
    /// </summary>
    IEnumerator SwitchTargetEverySeconds() {
        while (true) {
            float start = Time.time;
            while (Time.time  - start < SwitchTargetTimer) {
                yield return new WaitForEndOfFrame();
            }
            float random = Random.Range(0f, 1f);
            if (random < ProbabiltyOfChasingPlayer) {
                AIControl.SetTarget(PlayerTransform);
            } else {
                AIControl.SetTarget(CircuitTransform);
            }
        }
    }
}
