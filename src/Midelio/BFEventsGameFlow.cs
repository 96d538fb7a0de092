namespace Midelio
{
    /// <summary>
    /// Static hub for the level's flow buttons; each raiser checks for subscribers first.
    /// </summary>
    public static class BFEventsGameFlow
    {
        public static System.Action OnPause;

        public static System.Action OnUnpause;

        public static System.Action OnPlayAgain;

        public static System.Action OnGoToMenu;

        public static void Pause() {
            if (OnPause != null) {
                OnPause();
            }
        }

        public static void Unpause() {
            if (OnUnpause != null) {
                OnUnpause();
            }
        }

        public static void PlayAgain() {
            if (OnPlayAgain != null) {
                OnPlayAgain();
            }
        }

        public static void GoToMenu() {
            if (OnGoToMenu != null) {
                OnGoToMenu();
            }
        }
    }
}
