// Stand-in for Standard Assets' aeroplane (UnitySampleAssets.Vehicles.Aeroplane): the settings that
// the scripts read and write. There is no flight model.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        public float maxEnginePower = 40f;
    }

    public class AeroplaneUserControl2Axis : MonoBehaviour
    {
        public float sensitivity = 1f;

        /// <summary>
        /// True until the takeoff ends.
        /// </summary>
        public bool IsTakingOff = true;
    }

    public class AeroplaneAiControl : MonoBehaviour
    {
        public Transform Target { get; private set; }

        public void SetTarget(Transform target)
        {
            Target = target;
        }
    }
}
