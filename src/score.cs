using UnityEngine;
using UnityEngine.UI;
public class score : MonoBehaviour {

	public static int health  = 5;
	Text text;

	void  Start () {
		
		text =this.gameObject.GetComponent<Text> ();

	}

	// Update is called once per frame
	void Update () {
		// Values outside 0..5 leave the previous text showing.
		if (health >=0 && health <= 5) {
			text.text = "Health : "+health;
		}
	} 
}
