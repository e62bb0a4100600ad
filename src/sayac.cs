/*
 * Counts down Baslangic seconds from the scene load and shows what is left as minutes:seconds in
 * Yazdir. While the pause menu reports paused, the last value of ap is shown rather than a new
 * one. Start must find the "MAIN" object, because Update reads its pauseMenu every frame.
 */
using UnityEngine;

[System.Serializable]
public class sayac : MonoBehaviour {
    public float Baslangic;
    public float ap;
    public GUIText Yazdir;
    public bool zamanBittiMi;
    public pauseMenu PauseMenu;
    [System.NonSerialized]
    private static float kalanZaman;
    public virtual void Start() {
        zamanBittiMi = false;
        PauseMenu = ((pauseMenu)(GameObject.Find("MAIN").GetComponent(typeof(pauseMenu))));
    }
    
    public virtual void Update() {
        if(!PauseMenu.paused) {
            // For example, Baslangic 125 at 10 seconds in gives ap 115, shown as 1:55. Seconds are
            // not zero-padded, so 65 seconds left shows as 1:5.
            ap = Baslangic - Time.timeSinceLevelLoad;
            int dakika = (int) (ap / 60);
            int saniye = (int) (ap % 60);
            Yazdir.text = dakika.ToString() + ":" + saniye.ToString();
        } else {
            kalanZaman = ap;
            int dakika = (int) (kalanZaman / 60);
            int saniye = (int) (kalanZaman % 60);
            Yazdir.text = dakika.ToString() + ":" + saniye.ToString();
        }
        // Once time runs out, it is clamped to zero, and zamanBittiMi and the pause menu's game over
        // are set on every later frame.
        if(ap <= 0) {
            print("sayacbitti");
            ap = 0;
            zamanBittiMi = true;
            PauseMenu.oyunBittiMi = true;
            PauseMenu.paused = true;
            Yazdir.text = "0:0";
        }
    }
}
