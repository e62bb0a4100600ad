/*
 * Every 1.5 seconds of level time, picks one of six prefab fields at random and spawns a copy at a
 * random x from 105 to 126, 160 to 350 units ahead of the "car"-tagged object, rotated -90 degrees
 * about x. The copies are not tracked after spawning.
 */
using UnityEngine;

[System.Serializable]
public class sürekliAraba : MonoBehaviour {
    private float zamanAraligi = 1.5f;
    private float sayac;
    public GameObject clone;
    public GameObject clone1;
    public GameObject clone2;
    public GameObject clone3;
    public GameObject clone4;
    public GameObject clone5;
    public virtual void Start() {
    }
    
    public virtual void Update() {
        // zamanAraligi holds the next spawn time, not an interval: it starts at 1.5, and each
        // spawn sets it 1.5 seconds past now, so a frame at 1.52 seconds spawns and moves it to
        // 3.02.
        sayac = zamanAraligi - Time.timeSinceLevelLoad;
        if(sayac <= 0) {
            zamanAraligi = Time.timeSinceLevelLoad + 1.5f;
            // The integer Random.Range(0, 6) gives 0 to 5, one value for each clone field.
            int sayi = Random.Range(0,6);
            switch(sayi)
            {
                case 0 :
                rastGeleAta(clone);
                break;
                case 1 :
                rastGeleAta(clone1);
                break;
                case 2 :
                rastGeleAta(clone2);
                break;
                case 3 :
                rastGeleAta(clone3);
                break;
                case 4 :
                rastGeleAta(clone4);
                break;
                case 5 :
                rastGeleAta(clone5);
                break;
                default:
                rastGeleAta(clone);
                break;
            }
        }
    }
    
    public virtual void rastGeleAta(GameObject araba) {
        Quaternion objectRotation = Quaternion.identity;
        objectRotation.eulerAngles = new Vector3(-90, 0 , 0);
        Vector3 carPosition = GameObject.FindWithTag("car").transform.position;
        Vector3 arabaSiniriPos = new Vector3(Random.Range(105, 127), 0, Random.Range(carPosition.z + 160, carPosition.z + 350));
        Object.Instantiate(araba, arabaSiniriPos, objectRotation);
    }
}
