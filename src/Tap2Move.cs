using UnityEngine;

/// <summary>
/// Moves the rigidbody toward the point the first touch hits with a raycast. The state is driven
/// from ControlState.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Tap2Move : MonoBehaviour
{
	
	public float    speed = 0.1F;                   //! the player movement speed   
	public float    minimumDistanceToMove = 1.0f;   //! minimum distance to move to not be interpreted as a single click

	private Vector3 _targetLocation;
	private Vector3 _velocity;
	private Transform _transform;
	private bool _moving;   //! is character moving towards target destination

    public Rigidbody _rigidBody;

	public ControlState _controlState;
    public bool isEnabled = true;

	// Use this for initialization
	void Start () {
		// cache the transform of the character
		_transform = transform;
        _rigidBody = GetComponent<Rigidbody>();
        _controlState = ControlState.WaitingForFirstTouch;
	}

	// Update is called once per frame
	void Update () {
	}

	private void ResetController() {
        // reset the contoller only if there has been no bump lately (bumped timer has run out)
        if (_controlState != ControlState.Bumped)
        { 
            _controlState = ControlState.WaitingForFirstTouch;
        }
	}

	void CheckController() {

        if (isEnabled == false)
        {
            return;
        }

		// are there any fingers touching the screen at all?
		int touchCount = Input.touchCount;
		if (touchCount == 0) {
			ResetController();
		}
        else if (touchCount > 0)
        {
            Touch firstTouch = Input.GetTouch(0);

            // A touch that is already ending or cancelled cannot start movement.
            if ((_controlState == ControlState.WaitingForFirstTouch) && (firstTouch.phase != TouchPhase.Ended) && (firstTouch.phase != TouchPhase.Canceled))
            {
                _controlState = ControlState.MovingCharacter;
            }

            if (_controlState == ControlState.MovingCharacter)
            {
                if (firstTouch.phase == TouchPhase.Ended)
                {
                    _controlState = ControlState.WaitingForFirstTouch;
                    _rigidBody.velocity = Vector3.zero;
                }
                else
                {
                    MoveCharacter();
                }
            }

        }
	}

	/*
	 It is much better to implement a NavMesh based solution than this one.
	 No par-testing has been done.  
	 This will however work in a pinch.
	*/
    void MoveCharacter()
    {
        int touchCount = Input.touchCount;

        // if one finger has begun a touch stream, use it to determine the target destination to move to
        if (touchCount == 1 && _controlState == ControlState.MovingCharacter)
        {
            Touch touchStream = Input.GetTouch(0);
            // The Began frame is skipped, so the target comes from the following phases of the
            // same touch.
            if (touchStream.phase != TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(new Vector3(touchStream.position.x, touchStream.position.y));
                RaycastHit hit;

                // did we hit a walk area?
                if (Physics.Raycast(ray, out hit))
                {
                    float distance = (transform.position - hit.point).magnitude;
                    // A hit closer than minimumDistanceToMove is a single click: it keeps the
                    // previous target and starts no move.
                    if (distance > minimumDistanceToMove)
                    {
                        _targetLocation = hit.point;
                        _moving = true;
                    }
                }
            }
        }

        Vector3 velocity = Vector3.zero;


        if (_moving)
        {

            velocity = _targetLocation - _transform.position;
            velocity.y = 0;

            float d = velocity.magnitude;
            // Within 1 unit of the target on the horizontal plane, the last step covers what is
            // left and movement stops. This limit is separate from minimumDistanceToMove.
            if (d < 1)
            {
                _moving = false;
            }
            else
            {
                velocity = velocity.normalized * speed;
            }
        }

        velocity += _velocity;
        // Time.deltaTime here is the fixed step: the step's displacement over it is the rigidbody
        // velocity. With speed 0.1 and a 0.02 step, that is 5 units a second.
        velocity /= Time.deltaTime;
        _rigidBody.velocity = velocity;

        FaceMovementDirection();
    }

	void FaceMovementDirection() {
        Vector3 velocity = _rigidBody.velocity;
        velocity.y = 0;
         // Below 0.1 the facing is kept, so a near-zero velocity does not snap the rotation.
         if (velocity.magnitude > 0.1)
            _transform.forward = velocity.normalized;
	}

	/// <summary>
	/// Touch input is read in FixedUpdate, so it is sampled at the physics rate.
	/// </summary>
	void FixedUpdate() {
		CheckController();
	}
}
