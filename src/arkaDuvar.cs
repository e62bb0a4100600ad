/*
 * Keeps this object 25 units behind araba on z while araba faces roughly forward and ileriGit last
 * set arabaNereyeGidiyor to 1.
 */
using UnityEngine;

[System.Serializable]
public class arkaDuvar : MonoBehaviour {
    public GameObject araba;
    public virtual void Start() {
    }
    
    public virtual void Update() {
        // rotation.y is a quaternion component, not degrees; for a pure yaw, -0.7 to 0.7 means
        // within about 89 degrees of forward.
        if(araba.transform.rotation.y > -0.7f) {
            if(araba.transform.rotation.y < 0.7f && ileriGit.arabaNereyeGidiyor == 1) {
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, araba.transform.position.z - 25);
            }
        }
    }
}
