using UnityEngine;

/// <summary>
/// This script is placed onto any GameObject that has a trigger attached to it
/// This way any time a vehicle gets into the trigger, the node will be told to not let pedestrians walk
/// When the vehicles leave the trigger, the node will once again allow peds to walk
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class PedestrianVehicleCheckTrigger : MonoBehaviour {


	public PedestrianNode m_node;
	/// <summary>
	/// Number of vehicle colliders inside the trigger; peds may walk again only once it falls to
	/// zero or below.
	/// </summary>
	private int m_vehiclesWithinReach;


	/// <summary>
	/// Runs in the editor too, so trigger and gravity settings get applied while editing.
	/// </summary>
	private void Awake () 
	{
		//if we didn't link in the node, add it
		if(!m_node && GetComponent<PedestrianNode>())
			m_node = GetComponent<PedestrianNode>();

		//if the rigidbody is added, make it so gravity doesn't act upon the rigidbody
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().useGravity = false;

		//make sure the collider is acting like a trigger, not a solid object
		if(GetComponent<Collider>())
			GetComponent<Collider>().isTrigger = true;
	}

	private void OnTriggerEnter(Collider a_obj)
	{
		if(!m_node)
			return;

		//see if the thing that just caused the collision event was a vehicle
		TrafficSystemVehicle veh = null;
		// Only the collider's own GameObject is searched, so a vehicle whose collider sits on a
		// child is not counted.
		if(a_obj.transform.GetComponent<TrafficSystemVehicle>()) 
			veh = a_obj.transform.GetComponent<TrafficSystemVehicle>();

		//if it's a vehicle, increase the amount of vehicles within reach
		if(veh)
			m_vehiclesWithinReach++;

		//make sure the pedestrians know to not walk on this node now
		m_node.m_waitAtNode = true;
	}

	private void OnTriggerExit(Collider a_obj)
	{
		// Skipping exits here too keeps the count matched to the skipped enters.
		if(!m_node)
			return;

		//see if the thing that just caused the collision event was a vehicle
		TrafficSystemVehicle veh = null;
		if(a_obj.transform.GetComponent<TrafficSystemVehicle>()) 
			veh = a_obj.transform.GetComponent<TrafficSystemVehicle>();

		//if it is a vehicle, decrease the amount of vehicles within reach
		if(veh)
			m_vehiclesWithinReach--;

		//if peds can safely walk on this node, make sure they know
		if(m_vehiclesWithinReach <= 0)
			m_node.m_waitAtNode = false;
	}
}
