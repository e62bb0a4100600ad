// Stand-in for the vehicle physics package that CarMain drives: the members CarMain calls, and for
// CarControl a plain motion model, so that pedal and tilt input move the car.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float motorInput, brakeInput, steerInput, handbrakeInput;
    public int gearInput;
    public bool readUserInput = true;
    public float topSpeed = 50, acceleration = 6, braking = 12, turnRate = 3;   // m/s, m/s², m/s², degrees a second per m/s

    public string getGear() => gearInput < 0 ? "R" : gearInput == 0 ? "N" : gearInput.ToString();

    // Speeds up along the heading in the gear's direction, brakes towards a standstill, turns the
    // heading with the steering while moving, and falls back onto the road (y 0) after a bounce.
    public virtual void FixedUpdate()
    {
        float dt = Time.fixedDeltaTime, speed = Vector3.Dot(rigidbody.velocity, transform.forward);
        if (gearInput != 0)
            speed = Mathf.Clamp(speed + Mathf.Sign(gearInput) * motorInput * acceleration * dt, -topSpeed, topSpeed);
        float stop = Mathf.Clamp(brakeInput + handbrakeInput, 0, 1) * braking * dt;
        speed = Mathf.Abs(speed) <= stop ? 0 : speed - Mathf.Sign(speed) * stop;
        Vector3 angles = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(angles.x, angles.y + steerInput * turnRate * Mathf.Clamp(speed, -10, 10) * dt, angles.z);
        Vector3 at = transform.position;
        if (at.y < 0)
            transform.position = new Vector3(at.x, 0, at.z);
        float rise = at.y > 0 ? rigidbody.velocity.y - 9.81f * dt : Mathf.Max(rigidbody.velocity.y, 0);
        rigidbody.velocity = transform.forward * speed + new Vector3(0, rise, 0);
    }
}

public class CarSettings : MonoBehaviour
{
    public bool abs, tc, esp, externalInput, bypassABS;
    public int tractionAxle, stabilizerMode;
}

public class CarCameras : MonoBehaviour
{
    public bool showFixedCams;
    public Transform CameraLookAtPoint;
    public int pack;
    public void Next() => pack++;
}

public class CarSound : MonoBehaviour
{
    public int currentGear;
}

public class CarDamage : MonoBehaviour
{
    public void DoBounce() => rigidbody.AddForce(new Vector3(0, 4, 0), ForceMode.VelocityChange);
}

public class CarTelemetry : MonoBehaviour
{
    public bool Enabled, Curves;
    public CarControl Target;
}

public class CameraControl : MonoBehaviour
{
    public Transform Target, Target2;
    public int view;
    public bool map, showMirrors, enableImageEffects;
    public void Next() => view++;
    public void SwitchTo(int index) => view = index;
    public void ToggleMap() => map = !map;
}
