using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// NGUI click handler that raises the flow event its Use names.
    /// </summary>
    public class GameFlowButton : MonoBehaviour
    {
        public GameFlowUse Use;

        void OnClick() {
            switch (Use) {
                case GameFlowUse.PlayAgain:
                    BFEventsGameFlow.PlayAgain();
                    break;
                case GameFlowUse.GoToMenu:
                    BFEventsGameFlow.GoToMenu();
                    break;
                case GameFlowUse.Pause:
                    BFEventsGameFlow.Pause();
                    break;
                case GameFlowUse.Unpause:
                    BFEventsGameFlow.Unpause();
                    break;
            }
        }
    }
}
