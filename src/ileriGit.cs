/*
 * Reads touches on the forward and reverse GUI textures and publishes them in static fields, so
 * arkaDuvar and other scripts read them without a reference. A held touch sets deger to 1 or
 * geriDeger to -1, and arabaNereyeGidiyor records the direction.
 */
using UnityEngine;

[System.Serializable]
public class ileriGit : MonoBehaviour {
    public GUITexture ileriTextures;
    public GUITexture geriTextures;
    [System.NonSerialized]
    public static int deger = 0;
    [System.NonSerialized]
    public static int geriDeger = 0;
    [System.NonSerialized]
    public static int frenDeger = 0;
    [System.NonSerialized]
    public static int arabaNereyeGidiyor = 0;
    public virtual void Update() {
        Touch[] dokunmalar = Input.touches;
        foreach(Touch dokunmalarDongu in dokunmalar) {
            if(!(dokunmalarDongu.phase == TouchPhase.Ended || dokunmalarDongu.phase == TouchPhase.Canceled)) {
                if(ileriTextures.HitTest(dokunmalarDongu.position)) {
                    deger = 1;
                    arabaNereyeGidiyor = 1;
                }
                if(geriTextures.HitTest(dokunmalarDongu.position)) {
                    geriDeger = -1;
                    arabaNereyeGidiyor = -1;
                }
            } else {
                // A touch that ends on either button sets arabaNereyeGidiyor to -1, so after
                // release only a new forward touch returns it to 1.
                if(ileriTextures.HitTest(dokunmalarDongu.position)) {
                    deger = 0;
                    arabaNereyeGidiyor = -1;
                }
                if(geriTextures.HitTest(dokunmalarDongu.position)) {
                    geriDeger = 0;
                    arabaNereyeGidiyor = -1;
                }
            }
        }
    }
    
    public virtual void OnGUI() {
    }
}
