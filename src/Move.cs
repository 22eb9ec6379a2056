/*
 * Moves this object with the mouse while the left button is held. Its position is set from the
 * mouse's screen position divided by screen size, so it stays within 0 to 1 on both axes.
 */
using UnityEngine;
using System;

[Serializable]
public class Move : MonoBehaviour {
	
	public float speed = 1.5f;
	public float rotationSpeed = 90.0f;
	
	private Vector3 pos;
	private Quaternion qTo;
	
	public bool down;
	
	// Use this for initialization
	void Start () {
		pos = transform.position;
		qTo = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// A press or a held button sets down; release clears it on the frame it happens.
		if( Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) ){
		
		pos = Input.mousePosition;
		down = true;
		
		pos.z = transform.position.z - Camera.main.transform.position.z;
		pos = Camera.main.ScreenToWorldPoint( pos );
		}
		
		if( Input.GetMouseButtonUp(0) )
		down = false;
		
		if(down)
		{
			pos.x = pos.x + 3;
            if (transform.position.y < 7)
                pos.y = pos.y + 1;
            else if (transform.position.y > 7)
                pos.y = 7;
            // Keeps height between 0.09 and 0.94 of the screen; for example, mouse y 50 on a
            // 1000-pixel screen gives 0.05, which is raised to 0.09.
            float thres = Mathf.Clamp(Input.mousePosition.y / Screen.height, 0.09f, 0.94f);
            transform.position = new Vector3(Input.mousePosition.x/Screen.width,thres, 10);
		}
	
	}
	
}
