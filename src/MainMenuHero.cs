using UnityEngine;

/// <summary>
/// Drives the menu hero's idle-to-wave cycle and tints its body with the chosen game color.
/// </summary>
[RequireComponent (typeof (Animator))]
public class MainMenuHero : MonoBehaviour 
{
	public float idleToWaveInSecs = 7;
	public GameColor _heroColor = GameColor.White;
	
	private Animator anim;                          // a reference to the animator on the character
	private Renderer myRenderer;

	private static int idleState = Animator.StringToHash("Base Layer.Idle");
	private static int waveState = Animator.StringToHash("Base Layer.Wave");
	private AnimatorStateInfo currentBaseState;		// a reference to the current state of the animator, used for base layer
	private float idleTimer;
	private int idleAnimationPrevious;
	
	
	void Awake () 
	{
		Debug.Log ("MainMenuHero Awake Called");
	}
	
	// Use this for initialization
	void Start () 
	{
		Debug.Log ("MainMenuHero Start Called");
		anim = GetComponent<Animator> ();
		idleTimer = Time.time;
		// Searches the whole scene for an object named "Body", which may not be this hero's child.
		Renderer myRenderer = GameObject.Find ("Body").GetComponent<Renderer> ();
		myRenderer.material.color = GameManager.Instance ().getColorFromGameColor (_heroColor);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}



	void ResetIdleTimer()
	{
		idleTimer = Time.time;
	}

	
	/// <summary>
	/// Waves once the Idle state has lasted idleToWaveInSecs; the Wave flag is cleared and the
	/// timer restarted only after the transition ends, so each wave is triggered once.
	/// </summary>
	void FixedUpdate () 
	{
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentBaseState.fullPathHash == idleState)
		{	
			if (Time.time >= idleTimer + idleToWaveInSecs)
			{
				if (!anim.GetBool ("Wave"))
				{
					anim.SetBool ("Wave", true);
				}
				else
				{
					// Clearing the flag mid-transition could cancel the wave before it starts.
					if (!anim.IsInTransition (0))
					{
						idleTimer = Time.time;
						anim.SetBool ("Wave", false);
					}
				}
			}
		}
	}
}
