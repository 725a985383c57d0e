using UnityEngine;

// this script will flip the car the right way up when it detects that it's been flipped for a given amount of time.
public class CarSelfRighting : MonoBehaviour
{
    private float lastOkTime;
    [SerializeField] private float waitTime = 3;            // Time to wait before self-righting the car.
    [SerializeField] private float velocityThreshold = 1;   // Velocity under which the car is deemed to be stuck.

    private void Update()
    {
		// The timer only runs while the car is tilted past 90 degrees (local up pointing at or
		// below horizontal) and moving no faster than velocityThreshold; either condition alone
		// refreshes it.
		if(transform.up.y>0 || GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold)
        {
            // if the car is facing up or moving, store the current time...
            lastOkTime = Time.time;
        }

        // if the car hasn't been ok for the specified amount of time, put it back the right way up:
		if(Time.time > lastOkTime + waitTime)
            RightCar();
    }


    private void RightCar()
    {
        // move the car up by 1 meter in y, rotate it to be oriented with the forward direction:
		transform.position = transform.position + Vector3.up;
		// Keeps the current forward direction and turns the car about it so its roof faces world
		// up as far as possible.
		transform.rotation = Quaternion.LookRotation(transform.forward);
    }

}
