// Stand-in for the outside car-physics component on each bus: it drives nothing, and keeps the
// control scheme that gamePlay.Awake sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
}
