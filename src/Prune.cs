using UnityEngine;

public class Prune : MonoBehaviour {

	public int Rate = 4;
	// Use this for initialization
	void Start () {
		// Range(0, Rate+1) yields 0..Rate; with Rate 4, one start in five destroys the object.
		if(Random.Range(0,Rate+1) == 1)
		{
			Destroy(gameObject);
		}else{
			Destroy(this);
		}
	}

}
