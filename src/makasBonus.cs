/*
 * Logs a console message whenever an object tagged "car" collides with this one.
 */
using UnityEngine;

[System.Serializable]
public class makasBonus : MonoBehaviour {
    public virtual void OnCollisionEnter(Collision otherObject) {
        if(otherObject.gameObject.tag == "car") {
            print("collidersiz carpisma calisti");
        }
    }
}
