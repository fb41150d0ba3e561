using UnityEngine;

public class selected : MonoBehaviour {

	public GameObject selImage;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void selectedThis()
	{
		selImage.SetActive(true);
		// The highlight shows for 0.4 seconds. Each click schedules its own hide.
		Invoke("sel1", 0.4f);
	}
	void sel1()
	{
		selImage.SetActive(false);
	}
}
