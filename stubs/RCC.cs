// Stand-in for the car-controller library's components that GamePlayScript uses: plain fields, no
// vehicle physics. The host and the tests set the inputs and the speed.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float steerInput;
    public float speed;
}

/// <summary>A held pedal or steering button.</summary>
public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}

public class RCC_DashboardInputs : MonoBehaviour
{
    public RCC_CarControllerV3 currentCarController;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;
}

public class RCC_UIDashboardButton : MonoBehaviour
{
}
