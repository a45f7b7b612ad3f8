/*
 * Gets one device location fix by starting Unity's location service in a coroutine and polling
 * once a second for up to maxWait seconds while it initializes. On success it passes the status,
 * longitude and latitude to the done callback; otherwise it passes the status to the failed
 * callback. Start sets ls and instance, so location must not be called earlier.
 */
using UnityEngine;
using System.Collections;

 
public class Locationer : MonoBehaviour
{
	public	delegate	 void	OnLocation_Done(LocationServiceStatus lss,Vo_Location vl);
	public	delegate	 void	OnLocation_Failed(LocationServiceStatus lss);

	LocationService ls;

	
	public	static 	Locationer	instance = null;


	void Start()
	{
		ls = Input.location;
		
		instance = this;
	}
	
	void Update()
	{

	}

	public	void	location(int maxWait,OnLocation_Done old,OnLocation_Failed olf)
	{

		StartCoroutine(location_IE(maxWait,old,olf));
	}


	private IEnumerator location_IE(int maxWait,OnLocation_Done old,OnLocation_Failed olf) 
	{
		
		// If the user has disabled location, the service is never started and only the failed
		// callback runs.
		if (ls.isEnabledByUser) 
		{
			ls.Start();
			
			// Wait until service initializes
			
			while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) 
			{
				yield return new WaitForSeconds(1);
				
				maxWait--;
				Logcat.Log("maxWait = " + maxWait);
			}
			// Service didn't initialize within maxWait seconds
			
			if (maxWait < 1) 
			{
				print("Timed out");

				if(olf != null)
				{
					olf(Input.location.status);
				}
			}
			// Connection has failed
			
			else if (Input.location.status == LocationServiceStatus.Failed) 
			{
				print("Unable to determine device location");

				if(olf != null)
				{
					olf(Input.location.status);
				}
			}
			else 
			{
				// Access granted and location value could be retrieved
				
				if(old != null)
				{
					// Vo_Location receives longitude first, then latitude.
					old(Input.location.status, new Vo_Location(Input.location.lastData.longitude,Input.location.lastData.latitude));
				}
			}
			
			// The service is stopped after a timeout, a failure or a success alike.
			ls.Stop();
		}
		else 
		{
			Logcat.Log("LocationService.isEnabledByUser = " + ls.isEnabledByUser);

			if(olf != null)
			{
				olf(ls.status);
			}
		}
	}
	
	
	
}
