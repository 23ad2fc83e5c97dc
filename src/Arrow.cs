/*
 * Each frame, points this object at the destinations entry chosen by the saved level number;
 * ConllisionDetection sets the static secondDestination in level 4 to swap targets.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
    public GameObject[] destinations;
	public static bool secondDestination=false;
	private int level;
	void Start () {
		// The flag is static, so it outlives a scene reload; clearing it here makes each load
		// start on the first level 4 target.
		secondDestination = false;
		level=PlayerPrefs.GetInt("LevelNo");
	}
	
	void Update () {
        PointAtDestination();
	}

    private void PointAtDestination()
	{
		// destinations needs at least six entries; level 4 uses two targets, index 3 and then
		// index 4 once secondDestination is set.
		switch(level)
		{
		case 1:
			gameObject.transform.LookAt(destinations[0].transform);
			break;
		case 2:
			gameObject.transform.LookAt(destinations[1].transform);
			break;
		case 3:
			gameObject.transform.LookAt(destinations[2].transform);
			break;
		case 4:
			if(secondDestination)
			{
				gameObject.transform.LookAt(destinations[4].transform);
			}
			else
			{
				gameObject.transform.LookAt(destinations[3].transform);	
			}
			break;
		case 5:
			gameObject.transform.LookAt(destinations[5].transform);
			break;

		default:
			break;
		}
	}
}
