using System;
using UnityEngine;

[Serializable]
 public class CarMain : MonoBehaviour
{
	public CarControl getSelectedCar() { return Cars[m_currentCar]; }

	public CarControl[] Cars;				// The cars we can drive
	public int startupCar;					// The car we drive by default
	public CameraControl MainCamera;		// The pivot of the main camera
	public Light MainLight;
	public bool reverseRequiresStop = true;	// Whether we need to press the down key twice in order to reverse

	public Rigidbody Payload;

	public float slowTime = 0.25f;			// Slow motion time applied when T is pressed

	public bool showHelp = true;			// Whether the help UI is shown
	public bool guiEnabled = true;			// Whether GUI elements (other than the help list) are shown

	public bool carParked = false;

    public GUIStyle BigTextStyle;
    public GUIStyle TextStyle;
    public GUIStyle BoxStyle;

    public GUISkin guiSkin;

	// Used internally
	private int m_currentCar;
	
	private CarControl m_Car;
	private CarTelemetry m_CarTelemetry;
	private CarSettings m_CarSettings;
	private CarCameras m_CarCameras;
	private CarSound m_CarSound;
	private	CarControl m_SecondaryCar;

	private bool m_bBrakeRelease = false;

	private bool restartLevel = false;
	private bool nextLevel=false;
    pauseMenu pauseScript;

	private float zamanAraligi = 1;
	private float sayac;
	private float hiz;
	public float para = 0;

    [NonSerialized]
    private static float GEARSPEEDMIN = 0.2f;

	public virtual void  Start()
	{
			
        pauseScript = (pauseMenu)GameObject.Find("MAIN").GetComponent(typeof(pauseMenu));
		m_CarTelemetry = gameObject.GetComponent(typeof(CarTelemetry)) as CarTelemetry;
		
		m_currentCar = startupCar;
		// A startup index past the end selects the last car.
		if(m_currentCar >= Cars.Length)
			m_currentCar = Cars.Length - 1;
			
		// Every car is disabled first, so only the selected car reads user input.
		foreach(CarControl Car in Cars)
			DisableCar(Car);
			
		SelectCar(Cars[m_currentCar]);
	}


	public virtual void  Update()
	{

 // The score timer holds zamanAraligi as the next due time. Once that time has passed, the next
 // tick is set one second ahead and a score step is added, so the score grows about once per
 // second whatever the frame rate.
 sayac=zamanAraligi-Time.timeSinceLevelLoad;

         if (sayac<=0)
        {
            zamanAraligi = Time.timeSinceLevelLoad + 1;
            paraEkle();
        }


        // The three pause flags are written again on every frame while the car stays parked.
        if (carParked)
        {
        
        
        pauseScript.bolumTamamlandiMi=true;
        pauseScript.oyunBittiMi = false;
        pauseScript.paused = true;
        }


        // While external input is on, the car's inputs and the brake-release state are left as
        // they are.
        if (!m_CarSettings.externalInput)
			m_bBrakeRelease = SendInput(m_Car, reverseRequiresStop, m_bBrakeRelease);	

		bool shiftDown = Input.GetKey(KeyCode.RightShift)  || Input.GetKey(KeyCode.LeftShift);
			
		if(Input.GetKeyDown(KeyCode.P))
			Debug.Break();
	
		// Any time scale below 1 counts as slowed, so the key toggles between normal speed and
		// slowTime.
		if(Input.GetKeyDown(KeyCode.T))
			if(Time.timeScale < 1.0f)
				Time.timeScale = 1.0f;
			else
				Time.timeScale = slowTime;
			
		if(Input.GetKeyDown(KeyCode.E))	// bounce the load, if any
			if(Payload)
				Payload.rigidbody.AddForce(new Vector3(0,6,0), ForceMode.VelocityChange);
				
		// R without Shift reloads the level. With Shift it bounces the car instead.
		if(Input.GetKeyDown(KeyCode.R))	// reload the level
			if(!shiftDown)
				Application.LoadLevel( Application.loadedLevel );

		if(Input.GetKeyDown(KeyCode.PageUp))		// previous car
			SwitchCar(-1);
			
		if(Input.GetKeyDown(KeyCode.PageDown))		// next car
			SwitchCar(1);
			
		if(Input.GetKeyDown(KeyCode.Return))	// unroll the car
		{
			m_Car.rigidbody.velocity = Vector3.zero;
			m_Car.rigidbody.angularVelocity = Vector3.zero;
			
			// Pitch and roll are zeroed and heading is kept. The car is then lifted 1.6 units so
			// it drops back instead of starting inside the ground.
			m_Car.transform.localEulerAngles = m_Car.transform.localEulerAngles
			 	 + new Vector3(-m_Car.transform.localEulerAngles.x,0,-m_Car.transform.localEulerAngles.z);

			m_Car.transform.position = m_Car.transform.position + new Vector3(0,1.6f,0);
		}
			
		if(Input.GetKeyDown(KeyCode.R))			// bounce the car
		{			
			if(shiftDown)
			{
	  			   CarDamage Dmg = m_Car.GetComponent(typeof(CarDamage)) as CarDamage;
				   
				   if(Dmg)
				   	 Dmg.DoBounce();
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha1))
			m_CarSettings.abs = !m_CarSettings.abs;
		
		if(Input.GetKeyDown(KeyCode.Alpha2))
			m_CarSettings.tc = !m_CarSettings.tc;
			
		
		
		if(Input.GetKeyDown(KeyCode.Alpha3))
			m_CarSettings.esp = !m_CarSettings.esp;
		
		
		if(Input.GetKeyDown(KeyCode.Alpha4))
			m_CarSettings.tractionAxle++;
		
		
		if(Input.GetKeyDown(KeyCode.Alpha5))
			m_CarSettings.stabilizerMode++;

		if(Input.GetKeyDown(KeyCode.I))
			m_CarSettings.externalInput = !m_CarSettings.externalInput;
			
		if(MainCamera)
		{
			if(Input.GetKeyDown(KeyCode.C))			// switch camera
				MainCamera.Next();
				
			if(Input.GetKeyDown(KeyCode.F1))
				MainCamera.SwitchTo(0);
			
			if(Input.GetKeyDown(KeyCode.F2))
				MainCamera.SwitchTo(1);
				
			if(Input.GetKeyDown(KeyCode.F3))
				MainCamera.SwitchTo(2);
				
			if(Input.GetKeyDown(KeyCode.F4))
				MainCamera.SwitchTo(3);
				
			if(Input.GetKeyDown(KeyCode.F5))
				MainCamera.SwitchTo(4);
				
			if(Input.GetKeyDown(KeyCode.F6))
				MainCamera.SwitchTo(5);
				
			if(Input.GetKeyDown(KeyCode.M))			// show map
				MainCamera.ToggleMap();	
			
			if(Input.GetKeyDown(KeyCode.N))			// show mirrors
				MainCamera.showMirrors = !MainCamera.showMirrors;
		}
		
		if(Input.GetKeyDown(KeyCode.V))			// switch camera pack
			m_CarCameras.Next();
			
		if(m_CarTelemetry)
			if(Input.GetKeyDown(KeyCode.B))
				if(!shiftDown)
					m_CarTelemetry.Enabled = !m_CarTelemetry.Enabled;
				else
					m_CarTelemetry.Curves = !m_CarTelemetry.Curves;
			
		if(Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.Escape))
			showHelp = !showHelp;
			
		if(Input.GetKeyDown(KeyCode.F12))
			if(MainLight.light.shadows == LightShadows.None)
			{
				MainLight.light.shadows = LightShadows.Soft;
				MainCamera.enableImageEffects = true;
			}
			else
			{
				MainLight.light.shadows = LightShadows.None;
				MainCamera.enableImageEffects = false;
			}
	}

	// Switch the current car and camers to the next in the list
	// iDir = -1, 1 for next or previous
	public virtual void  SwitchCar(int iDir)
	{
		if(Cars.Length < 2)	// no other cars to switch to!
			return;

		DisableCar(Cars[m_currentCar]);

		// Only the sign of iDir is used, so the step is always one car. Mathf.Sign gives 1 for
		// zero, so zero moves forward. The index wraps at both ends.
		m_currentCar = (int)(m_currentCar + Mathf.Sign(iDir));

		if(m_currentCar < 0)
			m_currentCar = Cars.Length - 1;
		else
			if(m_currentCar >= Cars.Length)
				m_currentCar = 0;

		SelectCar(Cars[m_currentCar]);
	}

	public virtual void  DisableCar(CarControl Car)
	{
		CarCameras		Cameras = Car.GetComponent(typeof(CarCameras)) as CarCameras;
		
		Cameras.showFixedCams = false;
	
		// An unselected car is held with full brake and no throttle. ABS is bypassed so the brake
		// is applied without modulation.
		Car.motorInput = 0;
		Car.brakeInput = 1;
		
		CarSettings		Settings = Car.GetComponent(typeof(CarSettings)) as CarSettings;
		
		if(Settings)
			Settings.bypassABS = true;
		
		Car.readUserInput = false;
	}
	
	public virtual void  SelectCar(CarControl Car)
	{	
		if(m_Car)
		{
			// This uses the previous car's cameras, so it must run before m_CarCameras is replaced
			// below. On the first selection m_Car is still null and no secondary car is set.
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
			m_SecondaryCar = m_Car;
		}
			
		m_Car = Car;
		
		m_CarSettings = m_Car.GetComponent(typeof(CarSettings)) as CarSettings;
		m_CarCameras = m_Car.GetComponent(typeof(CarCameras)) as CarCameras;
		m_CarSound = m_Car.GetComponent(typeof(CarSound)) as CarSound;
		
		if(MainCamera)
			MainCamera.Target = m_Car.transform;
		
		m_CarCameras.showFixedCams = true;
		m_CarSettings.bypassABS = false;
	    if(m_CarTelemetry)
			m_CarTelemetry.Target = Car;
	}
	

    public static bool SendInput(CarControl Car, bool reverseRequiresStop, bool brakeRelease)
    {



        float handbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0, 1);

        // Sideways tilt of the device drives steering and is passed on without clamping.
        float steer = Input.acceleration.x;

        // Both pedal values end up in 0..1. The reverse value is clamped to -1..0 and then
        // negated.
        int deger = Mathf.Clamp(ileriGit.deger, 0, 1);
        int geriDeger = -1 * Mathf.Clamp(ileriGit.geriDeger, -1, 0);


		float forwardSpeed = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward); // in m/s
		float sidewaySpeed = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);	// in m/s
	    float AngVelMag = Car.rigidbody.angularVelocity.magnitude;
		
		float forward2 = forwardSpeed * forwardSpeed;
		float sideways2 = sidewaySpeed * sidewaySpeed;
			
		float motor = 0;
		float brake = 0;
			
		if(reverseRequiresStop)		// The player must brake to a car stop, and release the brake key, before the car will drive in reverse.
		{
			// GEARSPEEDMIN is compared to squared speeds here. The threshold of 0.2 means a
			// forward speed below about 0.45 m/s.
			if(forward2 < GEARSPEEDMIN && deger == 0 && geriDeger == 0)
			{
				// The car must be at a near standstill, and neither forwards nor backwards buttons pressed, to permit changing gear
				brakeRelease = true;	// we take the brakes off until a steering button is pressed again
				Car.gearInput = 0;		// neutral gear
			}
		
			if(brakeRelease)
				if(forward2 < GEARSPEEDMIN)	// while the car is at this state only, we can change gears
				{
					if(geriDeger > 0)
						Car.gearInput = -1;	// reverse
					if(deger > 0)
						Car.gearInput = 1;	// forwards
				}
				else	// the car isn't at a standstill, so no gear changes are allowed, and the brakes will be applied
					if(sideways2 < GEARSPEEDMIN && AngVelMag < GEARSPEEDMIN)	// if we're still turning or sliding sideways, apply no brakes
					{
						if(forwardSpeed > 0 && Car.gearInput <= 0)	// moving forwards
							if(deger > 0 || geriDeger > 0)	// any button pressed
								Car.gearInput = 1;			// select forwards gear
								
						if(forwardSpeed < 0 && Car.gearInput >= 0)	// moving backwards
							if(deger > 0 || geriDeger > 0)	// any button pressed
								Car.gearInput = -1;			// select backwards gear
					}
					
			// In reverse gear the pedals swap roles. The reverse pedal drives and the forward
			// pedal brakes.
			if(Car.gearInput < 0)
			{
				motor = geriDeger;
				brake = deger;
			}
			else
			{
				motor = deger;
				brake = geriDeger;
			}
			
			// Any braking clears the release flag. The car must then stop again with both pedals
			// up before it may change gear.
			if(brake > 0)
				brakeRelease = false;
		}
		else
		{
			// In this mode GEARSPEEDMIN is a plain speed in m/s. Against the 0 or 1 pedal values
			// it only tests whether a pedal is pressed.
			if(forwardSpeed > +GEARSPEEDMIN)
			{	// moving faster than some speed forwards, so press the accelerate button
				Car.gearInput = 1;		// forwards
				motor = deger;
				brake = geriDeger;
			}	
			else
			if(forwardSpeed <= +GEARSPEEDMIN && geriDeger > +GEARSPEEDMIN)
			{	// not moving forwards and the reverse button is pressed
				Car.gearInput = -1;		// backwards
				motor = geriDeger;
				brake = 0;
			}
			else
			if(deger > +GEARSPEEDMIN && geriDeger <= 0)
			{	// we are almost stopped, the forward button is pressed, the reverse button is not
				Car.gearInput = 1;		// forwards
				motor = deger;
				brake = 0;
			}
			else
			if(deger > +GEARSPEEDMIN)
				Car.gearInput = 1;		// almost stopped, so select forwards
			else
			if(geriDeger > +GEARSPEEDMIN)
				Car.gearInput = -1;	// select reverse
			else
				Car.gearInput = 0;		// stay in neutral

			brakeRelease = false;
		}
			
		Car.steerInput = steer;
		Car.motorInput = motor;
		Car.brakeInput = brake;
		Car.handbrakeInput = handbrake;
		
		return brakeRelease;
	}
	
	// Return the position on screen in pixels of a position on the screen specified
	// with each value ranging between 0.0 and 1.0 between left/top and right/bottom
 	private Rect ScrRect(float x, float y, float wd, float ht)
 	{
 		return new Rect(x * Screen.width, y * Screen.height, wd * Screen.width, ht * Screen.height);
 	}
 	
 	// GUI Box with text at the specified rectangle position.
 	private void  GUIBoxedText(Rect pos, String text, GUIStyle textStyle, Color textColor)
	{
		GUI.Box(pos, String.Empty);

		// The style is shared, so its text color is changed only for this label and then restored.
		Color col = textStyle.normal.textColor;
		textStyle.normal.textColor = textColor;
		GUI.Label (pos, text, textStyle);
		textStyle.normal.textColor = col;
	}
	
	// Display the speed and the score, and read the current gear
	public virtual void  OnGUI()
	{
		if(!guiEnabled)
			return;


		GUI.skin = guiSkin;

		CarControl Car = getSelectedCar();
		Rect literBox = ScrRect(0.8f, 0.15f, 0.35f, 0.2f);
		Rect literTxt = ScrRect(0.827f, 0.17f, 0.35f, 0.2f);

        Rect speedText = ScrRect(0.827f, 0.09f, 0.35f, 0.2f);
        Rect scoreText = ScrRect(0.035f, 0.09f, 0.35f, 0.2f);

        Rect scoreBox = ScrRect(0.035f, 0.15f, 0.35f, 0.2f);

		// Speed is taken in the car's forward/sideways plane and ignores vertical motion.
		float speed = new Vector2(Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward), Vector3.Dot(Car.rigidbody.velocity, Car.transform.right)).magnitude;
		// Multiplying m/s by 3.6 gives km/h, so 10 m/s shows as 36.
		GUI.Label (new Rect (literBox.x, literBox.y, 70, 40), String.Format("{0:0.}", speed * 3.6f), BigTextStyle);
		GUI.Label (new Rect (literTxt.x, literTxt.y, 100, 40), "KMH", TextStyle);

       

        GUI.Label(new Rect(speedText.x, speedText.y, 100, 40), "SPEED", TextStyle);
        GUI.Label(new Rect(scoreText.x, scoreText.y, 100, 40), "SCORE", TextStyle);
        GUI.Label(new Rect(scoreBox.x, scoreBox.y, 100, 40), String.Format("{0:0.}", para), BigTextStyle);

        hiz = speed;
		String gearIn;
		int gearOut;
		
		if(m_CarSound)	// we can read the gear value from the sound script (if any) because it can be delayed by its simulation
		{
			gearOut = m_CarSound.currentGear;
			
			if(gearOut > 0)
				gearIn = gearOut.ToString();
			else
				if(gearOut < 0)	// reverse
					gearIn = "R";
				else // zero
					gearIn = "N";
		}
		else // otherwise, read the gear that the car thinks it's in
		{
			gearOut = Car.gearInput;
			gearIn = Car.getGear();
		}
	}

	public virtual void  RestartLevel()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

    public virtual void paraEkle() 
    {
        // hiz holds the planar speed in m/s. It is set in OnGUI, so each step uses the
        // speed from the last drawn frame. At 72 km/h (20 m/s) the score grows by 0.6 per second.
        para += hiz * 0.03f;
    }
    
    public virtual void paraEkle(int bonus) 
    {
        para += bonus;
    }
}
