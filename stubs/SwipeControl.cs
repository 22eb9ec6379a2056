// Stand-in for the outside SwipeControl component, written from ScenePlay's use of it: a horizontal
// swipe (pointer down, moved, up) steps currentValue by one, left up and right down, within 0 and
// maxValue.
using UnityEngine;
using System;

[Serializable]
public class SwipeControl : MonoBehaviour {

	public int currentValue;
	public int maxValue;
	public float minSwipe = 50;
	float startX;

	void Update () {
		if( Input.GetMouseButtonDown(0) )
			startX = Input.mousePosition.x;
		if( Input.GetMouseButtonUp(0) )
		{
			float moved = Input.mousePosition.x - startX;
			if( moved <= -minSwipe ) currentValue = Math.Min( currentValue + 1, maxValue );
			else if( moved >= minSwipe ) currentValue = Math.Max( currentValue - 1, 0 );
		}
	}
}
