/*
 * Each physics step pushes every car in araba1 along z at 5 units per second while it is still
 * ahead of a point 8 units behind the "car"-tagged object. Any car that falls behind that point is
 * moved to a random spot 500 to 850 units ahead, so the same objects are reused as traffic.
 */
using UnityEngine;

[System.Serializable]
public class arabaOlustur : MonoBehaviour {
    public GameObject[] araba1;
    public GameObject[] araba2;
    public GameObject[] araba3;
    public GameObject[] araba4;
    public GameObject[] araba5;
    public GameObject[] araba6;
    public GameObject[] araba7;
    public virtual void Update() {
    }
    
    public virtual void FixedUpdate() {
        for(int i = 0; i < araba1.Length; i++) {
            if(GameObject.FindWithTag("car").transform.position.z - 8 < araba1[i].transform.position.z) {
                araba1[i].rigidbody.velocity = new Vector3(0, 0, 5);
            }
            if(GameObject.FindWithTag("car").transform.position.z - 8 > araba1[i].transform.position.z) {
                rastGeleAta(araba1[i]);
            }
        }
    }
    
    public virtual void rastGeleAta(GameObject araba) {
        Vector3 carPosition = GameObject.FindWithTag("car").transform.position;
        // x is an int from 105 to 126, because the integer Random.Range excludes its upper bound,
        // while z is drawn from a float range.
        Vector3 arabaSiniriPos = new Vector3(Random.Range(105, 127), 0, Random.Range(carPosition.z + 500, carPosition.z + 850));
        araba.transform.position = arabaSiniriPos;
    }
}
