/*
 * Handles the player's hits on objects tagged "engel". Each such object is destroyed, and a
 * near-centred hit at over 100 km/h also adds 300 to the CarMain total and fades the Para1 GUI
 * texture upward as a reward cue. Start must run before any collision, because it caches the Car
 * and CarMain references and hides Para1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class arabaSil : MonoBehaviour {
    public GUITexture Para1;
    private float aradakiFark;
    private pauseMenu pausemenu;
    private CarMain carmain;
    private GameObject Car;
    public virtual void Start() {
        pausemenu = ((pauseMenu)(gameObject.GetComponent(typeof(pauseMenu))));
        Car = GameObject.FindWithTag("car");
        carmain = ((CarMain)(GameObject.Find("MAIN").GetComponent(typeof(CarMain))));
        Para1.color = new Color(1, 1, 1, 0);
    }
    
    public virtual void OnCollisionEnter(Collision otherObject) {
        if(otherObject.gameObject.tag == "engel") {
            aradakiFark = Mathf.Abs(otherObject.transform.position.x - GameObject.FindWithTag("car").transform.position.x);
            // Speed is the length of the forward and sideways parts of the velocity, so vertical
            // motion is ignored; times 3.6 it is in km/h, so the bonus needs more than about 27.8
            // m/s.
            float speed = (new Vector2(Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward), Vector3.Dot(Car.rigidbody.velocity, Car.transform.right))).magnitude;
            // aradakiFark is the sideways x gap between obstacle and car, so a hit counts as close
            // within 4 units.
            if(aradakiFark < 4 && speed * 3.6f > 100) {
                carmain.paraEkle(300);
                StartCoroutine_Auto(paraAnimasyon());
            }
            Destroy(otherObject.gameObject);
        }
    }
    
    public virtual System.Collections.IEnumerator paraAnimasyon() {
        // Alpha falls from 0.8 by 0.02 each pass, about 40 passes, and each pass lifts the texture
        // by 0.006. Each wait ends no sooner than the next frame, so a pass lasts at least two
        // frames and the fade follows the frame rate. Afterwards the texture returns to x 0.5, y
        // 0.5 and z 0.
        for(float i = 0.8f; i >= 0;) {
            yield return new WaitForSeconds(0.004f);
            Para1.color = new Color(1, 1, 1, i);
            yield return new WaitForSeconds(0.001f);
            Para1.transform.position = new Vector3(Para1.transform.position.x, Para1.transform.position.y + 0.006f, Para1.transform.position.z);
            i -= 0.02f;
        }
        Para1.transform.position = new Vector3(0.5f, Para1.transform.position.y, Para1.transform.position.z);
        Para1.transform.position = new Vector3(Para1.transform.position.x, 0.5f, Para1.transform.position.z);
        Para1.transform.position = new Vector3(Para1.transform.position.x, Para1.transform.position.y, 0);
    }
}
