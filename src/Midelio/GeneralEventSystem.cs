using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// Loads scenes and keeps the config for the next scene's GameController; survives scene loads.
    /// </summary>
    public class GeneralEventSystem : Singleton<GeneralEventSystem>
    {
        public ISceneDTO Config { get; private set; }

        public override void Awake() {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void LoadLevel(string name) {
            Application.LoadLevel(name);
        }

        public void LoadLevelWithConfig(string name, ISceneDTO config) {
            Config = config;
            LoadLevel(name);
        }
    }
}
