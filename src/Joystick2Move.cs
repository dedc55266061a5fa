/*
 * Moves a character on each physics step from an on-screen joystick or the keyboard axes. It sets
 * the Animator flags "Moving" and "Bumped" and the animation speed, and turns the character to
 * face the input direction. While bumped, it pushes the rigidbody backwards instead. Components
 * are fetched in Start.
 */
using UnityEngine;

[RequireComponent (typeof (GUITexture))]
public class Boundary {
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
public class Joystick2Move : MonoBehaviour {
	public Animator anim;
	private CapsuleCollider col;
	private Rigidbody _rigidBody;

	public bool					bumped;

	public float				animSpeed = 1.0f;

	public Joystick				_joystick;
	public bool					useKeyboardInsteadOfJoystick;

	public bool enabled = true;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator>();
		col = GetComponent<CapsuleCollider>();
		_rigidBody = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update () 
	{	
	}

	void FixedUpdate () 
	{
		if(enabled)
		{
			if(!bumped){
				anim.SetBool("Bumped", false);

				// Uses the horizontal value unless it is exactly zero, then the vertical one; it
				// is used only to test for any input, so (0, 0.5) still counts as moving.
				var dir = useKeyboardInsteadOfJoystick 
					? (Input.GetAxis("Horizontal") == 0.0f ? Input.GetAxis("Vertical") : Input.GetAxis("Horizontal"))
					: (_joystick.position.x == 0.0f ?  _joystick.position.y : _joystick.position.x);

				var movingHorizontal = 	  useKeyboardInsteadOfJoystick 
					? Input.GetAxis("Horizontal") : _joystick.position.x;

				var movingVertical = 	  useKeyboardInsteadOfJoystick 
					? Input.GetAxis("Vertical") : _joystick.position.y;

				if(dir != 0.0f){
					anim.SetBool("Moving", true);
				}
				else{
					anim.SetBool("Moving", false);
				}

				anim.speed = animSpeed;

				if(useKeyboardInsteadOfJoystick){
					if(Input.GetButton("Jump")){
						anim.speed = animSpeed*1.5f;
					}
				}
				
				if(dir != 0.0f)
				{
					// Faces the normalized input direction on the ground plane; input (1, 1) gives
					// about (0.707, 0, 0.707).
					transform.forward = new Vector3(movingHorizontal, 0, movingVertical).normalized;
				}
			}
			else{
				anim.SetBool("Bumped", true);

				// Sets the velocity opposite the facing direction at 450 times the step time; with
				// a 0.02 step that is 9 units per second. It is reapplied on every step while
				// bumped is true.
				_rigidBody.velocity = -(this.transform.forward.normalized * 450 * Time.deltaTime );
			}
		}
		else{
			anim.SetBool("Moving", false);
		}
	}
}
