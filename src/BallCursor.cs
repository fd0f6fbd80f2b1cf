/*
 * Lets the player drag a ball cursor across the ground with the mouse. BallCursorUpdate polls the
 * mouse and turns its button states into the begin, drag and release handlers. Each handler acts
 * only while the player is not batting and the game is in SET_BALL_CURSOR. Dragging keeps the grab
 * offset and clamps the cursor to a field set by xLimit and yLimit.
 */
using UnityEngine;
using System.Collections;
using Analytics;


public class BallCursor : MonoBehaviour {

	public Transform cam;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 curPos;
	RaycastHit hit;
	int curFinger = 0;
	
	public bool touchPad;
	public Rect touchZone;
	
	public Vector2 position = Vector2.zero; // [-1, 1] in x,y
	public Vector2 deadZone = Vector2.zero; // Control when position is output
	

	int lastFingerId = -1; // Finger last used for pad

	public int tapCount;
	float tapTimeWindow; // How much time there is left for a tap to occur
	static float tapTimeDelta = 0.2f; // Time allowed between taps

	private static BallCursor _instance = null;

	int PedalFingerId;
	/// <summary>
	/// -1 means the button is up and 0 means a press is being tracked; a drag or release is handled
	/// only after a press was seen.
	/// </summary>
	int mousecount = -1;

	public bool checkTap = false;

	private Vector3 grabPosition;

	public float xLimit;
	public float yLimit;

	public static BallCursor SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BallCursor)) as BallCursor;
			}
			return _instance;
		}
	}
	  
	void Awake()
	{
		cam = Camera.main.transform;
	}
	
	void Start() 
	{
		if(GetComponent<Rigidbody>() )
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}

	void Disable()
	{
		gameObject.active = false;
	}
	
	void ResetJoystick()
	{
		// Release the finger control and set the joystick back to the default position
		lastFingerId = -1;
		position = Vector2.zero;
	}
	
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}    
	public void LatchedFinger(int fingerId)
	{
		// If another joystick has latched this finger, then we must release it
		if (lastFingerId == fingerId)
			ResetJoystick();
	} 


	public void BallCursorUpdate()
	{
		if(Camera.main != null && Camera.main.enabled)
		{
			HandleTouchEvent();
		}
		// The Plane object is looked up and its animation restarted on every call.
		GameObject.Find("Plane").GetComponent<Animation>().enabled = true;

		GameObject.Find("Plane").GetComponent<Animation>().Play();
	}

	public void HandleTouchEvent()
	{
		if(mousecount == -1 && Input.GetMouseButtonDown(0))
		{
			mousecount = 0;
			OnMouseDown();
		}
		else if(mousecount == 0 && Input.GetMouseButton(0))
		{
			OnMouseDrag();
		}
		else if(mousecount == 0 && Input.GetMouseButtonUp(0))
		{
			mousecount = -1;
			OnMouseUp();
		}
	}

	public void OnTouchBegan(float screenX, float screenY)
	{
		checkTap = true;
		grabPosition = gameObject.transform.position;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The pointer is mapped to world space at the object's own screen depth, and the gap is
		// kept so the object does not jump to the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(screenX,screenY, screenPoint.z));
	}
	
	public void OnTouchStationary()
	{
		checkTap = false;
	}
	
	public void OnTouchMoved(float screenX, float screenY)
	{
		checkTap = false;
		
		Vector3 curScreenPoint = new Vector3(screenX, screenY, screenPoint.z);
		Vector3 curPosition    = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
		// Height stays at 0 and screen-vertical movement drives depth: with grabPosition.z 5 and
		// curPosition.y 2, z is 7, then kept within 3 to yLimit.
		transform.position = new Vector3(
				                         Mathf.Clamp(curPosition.x , -xLimit, xLimit),
				                         0,
				                         Mathf.Clamp((grabPosition.z + curPosition.y) , 3f , yLimit )
				                         ); 
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
	}
	
	public void SingleTap()
	{
	}
	
	
	public void DoubleTap()
	{
	}
	
	IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SingleTap();
	}
	
	IEnumerator CheckForDoubleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap();
		// Stopping every coroutine here also cancels a pending single-tap check on this component.
		StopAllCoroutines();
	}

	public float ClampAngle (float angle, float min, float max) 
	{
		// The angle is wrapped by at most one turn before clamping, so -400 becomes -40 and is
		// then clamped to the range.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}

	void OnMouseDown()
	{
		// Mouse input is ignored unless the player is bowling and the game is waiting for the ball
		// cursor to be placed.
		if(!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR )
		{

			OnTouchBegan(Input.mousePosition.x, Input.mousePosition.y);
			Cursor.visible = true;
		}
	}
	
	void OnMouseDrag()
	{
		if(!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR )
		{
			OnTouchMoved(Input.mousePosition.x, Input.mousePosition.y);
		}
	}
	
	void OnMouseUp()
	{
		if(!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR )
		{
			OnTouchReleased();
			Cursor.visible = true;
		}
	}
}
