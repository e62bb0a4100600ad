/*
 * Shows a 200-pixel loading texture while Application.isLoadingLevel is true, and keeps the device
 * screen from sleeping. Update places the image from the screen size read in Start: an 800-pixel
 * width with bolumX 2 gives loadingX (800 - 200) / 2 = 300, which centres it.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour {
    public Texture2D loadingTexture;
    public bool al = true;
    public float loadingX;
    public float loadingY;
    public float bolumX;
    public float bolumY;
    public GameObject levelMenu;
    private float ekranGenisligiX;
    private float ekranGenisligiY;
    public virtual void OnGUI() {
        if(al) {
            GUI.DrawTexture(new Rect(loadingX, loadingY, 200, 200), loadingTexture, ScaleMode.ScaleToFit, true, 0);
        }
    }
    
    public virtual void Start() {
        ekranGenisligiX = Screen.width;
        ekranGenisligiY = Screen.height;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if(al) {
            al = false;
        }
    }
    
    public virtual void Update() {
        loadingX = (ekranGenisligiX - 200) / bolumX;
        loadingY = ekranGenisligiY / bolumY;
        if(Application.isLoadingLevel) {
            al = true;
        } else {
            al = false;
        }
    }
}
