using UnityEngine;

public class RotateImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        this.transform.Rotate(new Vector3(0, 0, 10));

    }
}
