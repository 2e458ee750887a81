/*
 * Describes one road segment: id, type, environment, first/last flags, start and end points, and
 * lists of safe reborn and fly-down points. Init fills these by scanning direct children by exact
 * name, and sets the z depth of entry and trigger box colliders to 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadBase : MonoBehaviour {

    public int roadId;
    public RoadType roadType;
    public EnvironmentType enviromentType;

    public bool isFirstRoad;
    public bool isLastRoad;

    public Transform startPointTran;
    public Transform endPointTran;

    public List<Transform> roadSafeRebornPointList = new List<Transform>();
    public List<Transform> flyDownPointList = new List<Transform>();

	public virtual void Init(int id)
	{	
		roadId = id;
		
		// Any earlier first/last flags are cleared, so callers set them after Init.
		isFirstRoad = false;
		isLastRoad = false;

		Transform child;
		string childName;
		BoxCollider childBoxCollider;
		for(int i = 0; i < transform.childCount; i++)
		{
			child = transform.GetChild(i);
			childName = child.name;	

			// Space roads skip every child, leaving both point lists and all colliders untouched.
			if(roadType == RoadType.SpaceRoad)
				continue;

			if(childName.CompareTo("EnterRoadCollider") == 0 || childName.CompareTo("LeftEnterRoadCollider") == 0 || childName.CompareTo("RightEnterRoadCollider") == 0)
			{
				childBoxCollider = child.GetComponent<BoxCollider>();
                // On normal roads the entry collider is also moved to the road origin and made 50
                // tall with center y 25, so it spans y 0 to 50.
                if (roadType == RoadType.NormalRoad)
                    {
				    child.localPosition = Vector3.zero;
					childBoxCollider.size = new Vector3(childBoxCollider.size.x, 50, 2);
					childBoxCollider.center = new Vector3(0, 25, 0);
				}
				childBoxCollider.size = new Vector3(childBoxCollider.size.x, childBoxCollider.size.y, 2);
			}
			else if(childName.CompareTo("RoadSafeRebornPoint") == 0)
			{
				// Lists are appended, not cleared, so calling Init twice on the same road adds
				// each point again.
				roadSafeRebornPointList.Add(transform.GetChild(i));
			}
			else if(childName.CompareTo("FlyDownPoint") == 0)
			{
				flyDownPointList.Add(transform.GetChild(i));
			}
			else if(childName.CompareTo("LeftRoadTriggerPoint") == 0 || childName.CompareTo("RightRoadTriggerPoint") == 0 || childName.CompareTo("RoadTriggerPoint") == 0)
			{
				childBoxCollider = child.GetComponent<BoxCollider>();
				childBoxCollider.size = new Vector3(childBoxCollider.size.x, childBoxCollider.size.y, 2);				
			}			
		}	
		
        	// Only fills start and end points not already assigned, looking up direct children
        	// named StartPoint and EndPoint.
        	if(startPointTran == null)
			startPointTran = transform.Find("StartPoint");
		if(endPointTran == null)
			endPointTran = transform.Find("EndPoint");
	}
}
