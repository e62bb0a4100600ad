/*
 * When the scene starts, fades Texture1 from alpha 0.8 toward zero over about 40 steps, raising it
 * by 0.006 each step with two short waits per step. It runs once and leaves the texture where it
 * ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class textureEffect : MonoBehaviour {
    public GUITexture Texture1;
    public virtual System.Collections.IEnumerator Start() {
        for(float i = 0.8f; i >= 0;) {
            yield return new WaitForSeconds(0.004f);
            Texture1.color = new Color(1, 1, 1, i);
            yield return new WaitForSeconds(0.001f);
            Texture1.transform.position = new Vector3(Texture1.transform.position.x, Texture1.transform.position.y + 0.006f, Texture1.transform.position.z);
            i -= 0.02f;
        }
    }
    
    public virtual void Update() {
    }
}
