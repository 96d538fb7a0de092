/*
 * Static hub through which tutorial steps are shown or hidden by number. Each raise is ignored
 * when nothing is subscribed.
 */
using UnityEngine;

public static class TutorialEvents {

    public static System.Action<int> OnShowStep;

    public static System.Action<int> OnHideStep;

    public static void ShowStep(int step) {
        if (OnShowStep != null) {
            OnShowStep(step);
        }
    }

    public static void HideStep(int step) {
        if (OnHideStep != null) {
            OnHideStep(step);
        }
    }
}
