using UnityEngine;

/// <summary>
/// Found by TrainMoveScript on the object named "TrainSpeedControl"; none of its members is called yet.
/// </summary>
public class TrainSpeedControl : MonoBehaviour
{
}
