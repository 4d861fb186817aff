using UnityEngine;

public class SkaterControllerComplete : MonoBehaviour 
{
	public	GameObject				go_GameManager;
	public	CharacterController		character;
	
	public	float	speed;
	public	float	distanceTotal;		// Km
	
	public	float	topSpeed	= 20f;
	public	float	pushSpeed	= 2f;
	public	float	rollDrag	= 0.25f;	// speed lost each second without pushes
	public	float	steerSpeed	= 6f;
	public	float	gravity		= 9.8f;
	
	[HideInInspector]
	public	float	Dpad_SteerLR_Value;
	[HideInInspector]
	public	float	JoyStick_SteerLR_Value;
	
	private Transform	_thisTransform;
	private GUIText		_debug_Speed;
	private GUIText		_debug_Distance;
	private bool		_useMotionControls;
	private float		_motionSenstivity;
	private float		_fallSpeed;
	private bool		_isGameOver;
	
	// the speed steps of GameManager.Jump, a gear each
	private float[]		_gears = { 1.2f, 3f, 5f, 8f, 10f, 12f };
	
	void Awake () 
	{
		_thisTransform = transform;
		character = GetComponent<CharacterController>();
		_debug_Speed = GameObject.Find("_Debug_Speed").guiText;
		_debug_Distance = GameObject.Find("_Debug_Distance").guiText;
	}
	
	void Start () 
	{
		_useMotionControls = PlayerPrefs.GetInt ("_kControlsSetup") == 1;
		_motionSenstivity = PlayerPrefs.GetFloat ("_kMotionSenstivity");
	}
	
	void Update () 
	{
		if(_isGameOver)
		{
			return;
		}
		
		float steerLR = JoyStick_SteerLR_Value + Dpad_SteerLR_Value;
		if(_useMotionControls)
		{
			steerLR += Input.acceleration.x * _motionSenstivity;
		}
		
		speed = Mathf.Max (0f, speed - rollDrag * Time.deltaTime);
		_fallSpeed = character.isGrounded ? 0f : _fallSpeed + gravity * Time.deltaTime;
		
		float z = _thisTransform.position.z;
		character.Move(new Vector3(steerLR * steerSpeed, -_fallSpeed, speed) * Time.deltaTime);
		distanceTotal += (_thisTransform.position.z - z) / 1000f;
		
		_debug_Speed.text = "Speed: " + speed.ToString("f1");
		_debug_Distance.text = "Distance: " + distanceTotal.ToString("f2") + " Km";
	}
	
	public void Pedal ()
	{
		int gear = Gear ();
		speed = Mathf.Min (speed + pushSpeed, topSpeed);
		if(Gear () > gear)
		{
			go_GameManager.SendMessage("DisplayDialog_ShiftingGearUp");
		}
	}
	
	int Gear ()
	{
		int gear = 0;
		foreach(float step in _gears)
		{
			if(speed >= step)
			{
				gear++;
			}
		}
		return gear;
	}
	
	public void Ollie ()
	{
		if(character.isGrounded)
		{
			animation.Play("Ollie");
		}
	}
	
	public void Kickflip ()
	{
		if(character.isGrounded)
		{
			animation.Play("Kickflip");
		}
	}
	
	// Crashed into a vehicle
	void Fall ()
	{
		speed = 0f;
		animation.Play("Fall");
	}
	
	void PerformGameOver ()
	{
		if(!_isGameOver)
		{
			_isGameOver = true;
			go_GameManager.SendMessage("GameState_GameOver");
			go_GameManager.SendMessage("Show_GameStatsScreen");
		}
	}
}
