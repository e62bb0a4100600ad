/*
 * Sets this object's rigidbody velocity to 5 units per second along z every frame.
 */
using UnityEngine;

[System.Serializable]
public class arabaYurut : MonoBehaviour {
    public virtual void Update() {
        rigidbody.velocity = new Vector3(0, 0, 5);
    }
}
