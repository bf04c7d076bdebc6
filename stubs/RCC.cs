// Stand-in for the car-controller library's components that GamePlayScript uses: plain fields, no
// vehicle physics. The host and the tests set the inputs and the speed.
using UnityEngine;
using UnityEngine.EventSystems;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float steerInput;
    public float speed;
}

/// <summary>A held pedal or steering button: pressing from pointer down to pointer up.</summary>
public class RCC_UIController : MonoBehaviour
{
    public bool pressing;

    public void OnPointerDown(PointerEventData data)
    {
        pressing = true;
    }

    public void OnPointerUp(PointerEventData data)
    {
        pressing = false;
    }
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

/// <summary>
/// An indicator button: a tap turns its side's indicator on, or off when it is on, and the other
/// side's off. Saved as "IndicatorONLeft" and "IndicatorONRight", 1 on and 0 off.
/// </summary>
public class RCC_UIDashboardButton : MonoBehaviour
{
    public enum Side { Left, Right }
    public Side side;

    public void OnClicked()
    {
        string own = side == Side.Left ? "IndicatorONLeft" : "IndicatorONRight";
        string other = side == Side.Left ? "IndicatorONRight" : "IndicatorONLeft";
        PlayerPrefs.SetInt(own, PlayerPrefs.GetInt(own) == 1 ? 0 : 1);
        PlayerPrefs.SetInt(other, 0);
    }
}
