/*
 * Abstract record of one car's race state: lap, position, driver, scene object and waypoint
 * progress.
 */
using UnityEngine;

public abstract class Car {

	public int order;
	public string tag;
	public int currentLap;
	public int currentPosition;
	public string carDriverName;
	public GameObject carGameObject;
	public int lastWaypoint;
	public int nextWaypoint;
	public float distanceToNextWayPoint;
	public int lapwaydist;
}
