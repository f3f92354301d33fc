/*
 * Gives the object a material picked at random by name from Resources/Materials, then removes this
 * component because its work is done.
 */
using UnityEngine;

public class Colorize : MonoBehaviour {

	Material color;
	public string[] colors = new string[3] {"Red", "Blue", "Green"};
	// Use this for initialization
	void Start () {
		string c = colors[Random.Range(0, colors.Length)];
		color = Resources.Load("Materials/" + c) as Material;
	
		gameObject.renderer.material = color;
	
		Destroy(this);
	}

}
