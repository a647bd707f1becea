using UnityEngine;

public class CameraZoomPinch : MonoBehaviour {
	
	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.
	public float panSpeed = 0.1f;
	float pinchDist;
	float vertExtent, horizExtent;
	
	private float leftBound; 
	private float rightBound;
	private float bottomBound;
	private float topBound;
	private SpriteRenderer kuva;
	
	void Update() {
		vertExtent = camera.orthographicSize;
		// Half the visible width in world units, e.g. size 5 on a 1080x1920 screen gives
		// 5*1080/1920 = 2.8125.
		horizExtent = vertExtent*Screen.width/Screen.height;
		// Looked up every frame, so a picture swapped in by a door tap is picked up without extra
		// wiring.
		kuva=GameObject.FindGameObjectWithTag("Kuva").GetComponent<SpriteRenderer>();
		
		// bounds in world coords (where origin is center of orthographic camera)
		leftBound = horizExtent - kuva.sprite.bounds.size.x/2;
		rightBound = kuva.sprite.bounds.size.x/2 - horizExtent;
		
		bottomBound = vertExtent - kuva.sprite.bounds.size.y/2;
		topBound = kuva.sprite.bounds.size.y/2 - vertExtent;
		
		// If there are two touches on the device...
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			// Change the orthographic size based on the change in distance between the touches.
			camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

			// Keep the orthographic size between 2 and 9.62.
			camera.orthographicSize = Mathf.Max(camera.orthographicSize, 2f);
			camera.orthographicSize = Mathf.Min(camera.orthographicSize, 9.62f);
			
			// Zooming out widens the view, so the camera is pulled back inside the picture's
			// edges.
			Clamp();
		}
		
		if (Input.touchCount == 1){
			
			Touch touch0 = Input.GetTouch(0);
			
			if(touch0.phase == TouchPhase.Moved){
				Vector2 position = Input.GetTouch(0).deltaPosition;
				// Moving against the finger drag makes the picture appear to follow the finger.
				transform.Translate(-position.x * panSpeed, -position.y * panSpeed, 0);
				
				Clamp();
			}
		}
	}
	
	/// <summary>
	/// Uses bounds from this frame's orthographic size; if the view is wider than the picture, the
	/// clamp range is inverted.
	/// </summary>
	void Clamp(){
		Vector3 pos = camera.transform.position;
		pos.x = Mathf.Clamp(pos.x, leftBound, rightBound);
		pos.y = Mathf.Clamp(pos.y, bottomBound, topBound);
		transform.position = pos;
	}
}
