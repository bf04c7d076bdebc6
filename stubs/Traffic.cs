// Stand-in for the traffic library's PedestrianNode and TrafficSystemVehicle: a node tells its
// pedestrians to wait while m_waitAtNode is set; a vehicle is only a marker here.
using UnityEngine;

public class PedestrianNode : MonoBehaviour
{
    public bool m_waitAtNode;
}

public class TrafficSystemVehicle : MonoBehaviour
{
}
