using UnityEngine;

public class Player : MonoBehaviour {

	public float SpeedLimit = 15;//maxSpeed
	public float forceAmount = 5;
	public GameObject camera;
	public bool isDead;
	public bool paused;
	public float CameraTilt = 15;
	public int CurrentDepth;
	public float tick = 1;//going faster and faster over time
	public float timer = 0;//keeps track of time for tick
	public float increasingForce = -0.001f;

	/// <summary>
	/// Static, so the score outlives scene loads and the game-over screen can read it.
	/// </summary>
	public static int score = 0;
	public float CurrentDistance
	{
		get{return transform.position.y;}
	}
	public float CurrentX
	{
		get{return transform.position.x;}
	}
	/// <summary>
	/// Write-only. Any assignment runs the step below whatever the value. Example: after 100 steps
	/// tick is 0.9 and increasingForce is -0.101.
	/// </summary>
	public int HighScore
	{
		set { 
			tick -= 0.001f; 
			increasingForce -= 0.001f;
			UpdateScore(100);
		}//shortens the tick, strengthens the downward force and adds score
	}
	void Update()
	{
		// Timer counts scaled time, so it stops while the game is paused.
		if(timer > tick)
		{
			timer = 0;
			HighScore = 1;
		}else{
			timer += Time.deltaTime;
		}
		 

		// VelocityChange ignores mass. It is applied once per frame, so the pull grows with the
		// frame rate; scaled by timeScale, so none builds up while paused.
		rigidbody.AddRelativeForce(0,increasingForce * Time.timeScale, 0, ForceMode.VelocityChange);
	



		if(Input.GetKey(KeyCode.D))
		{
			MoveRight();
			Vector3 lookRotation = Quaternion.LookRotation(camera.transform.position - transform.position).eulerAngles;
			lookRotation.x = 0;
			lookRotation.y = CameraTilt;
			lookRotation.z = 0;
			
			// The tilt eases towards the target angle over about a second instead of snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(lookRotation), Time.deltaTime);
		}else{
			if(Input.GetKey(KeyCode.A))
			{
				MoveLeft();
				Vector3 lookRotation = Quaternion.LookRotation(camera.transform.position - transform.position).eulerAngles;
				lookRotation.x = 0;
				lookRotation.y = -CameraTilt;
				lookRotation.z = 0;
				
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(lookRotation), Time.deltaTime);
			}else{
				Vector3 lookRotation = Quaternion.LookRotation(camera.transform.position - transform.position).eulerAngles;
				lookRotation.x = 0;
				lookRotation.y = 0;
				lookRotation.z = 0;
				
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(lookRotation), Time.deltaTime);
				
				
			}
		}
		

			// Update still runs at timeScale 0, so Escape can also unpause.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(Time.timeScale == 0)
				{
				Time.timeScale = 1;
				paused = false;
				}else{
					paused = true;
				Time.timeScale = 0;
				}
		}
	}
	public void MoveRight()
	{
		rigidbody.AddRelativeForce(Vector3.right * forceAmount * Time.timeScale, ForceMode.VelocityChange);
	}
	public void MoveLeft()
	{
		rigidbody.AddRelativeForce(Vector3.left * forceAmount * Time.timeScale, ForceMode.VelocityChange);
	}

	public void OnGUI()
	{
		// Shows the static score, which Manager.RemakeGame resets for each game.
		GUI.Label(new Rect(Screen.width/2 - 50, 20,100,100), "SCORE: " + score);
		if(paused)
		{
			GUI.Label(new Rect(100, 200, 100, 100), "PAUSED");
		}
	}
	public void UpdateScore(int amount)
	{
		score += amount;
	}
}
