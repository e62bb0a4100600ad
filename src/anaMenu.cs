/*
 * Draws the title menu as three texture buttons stacked in a middle column and acts on the one
 * clicked: load scene 1, open a store page picked at random, or quit. Every rectangle is given as
 * fractions of the current screen size, so the layout scales with resolution.
 */
using UnityEngine;

[System.Serializable]
public class anaMenu : MonoBehaviour {
    public Texture playTexture;
    public Texture moreGamesTexture;
    public Texture quitTexture;
    public virtual void OnGUI() {
        // The buttons start at 36% of the width and at 25%, 50% and 75% of the height, and each is
        // 25% wide and 20% high; on a 1000x800 screen the first spans x 360 to 610 and y 200 to
        // 360.
        if(GUI.Button(new Rect(0.36f* Screen.width,0.25f* Screen.height,0.25f* Screen.width,0.2f* Screen.height), playTexture))
            Application.LoadLevel(1);
        if(GUI.Button(new Rect(0.36f* Screen.width,0.5f* Screen.height,0.25f* Screen.width,0.2f* Screen.height), moreGamesTexture))
            siteAc();
        if(GUI.Button(new Rect(0.36f* Screen.width,0.75f* Screen.height,0.25f* Screen.width,0.2f* Screen.height), quitTexture))
            Application.Quit();
    }
    
    public virtual void siteAc() {
        // Random.Range with int arguments excludes the upper bound, so sayi is 0 to 4, one value
        // for each listed case.
        int sayi = Random.Range(0,5);
        switch(sayi)
        {
            case 0 :
            Application.OpenURL("https://play.google.com/store/apps/details?id=www.lanrazoZalritix.Bus3D");
            break;
            case 1 :
            Application.OpenURL("https://play.google.com/store/apps/details?id=www.lanrazoZalritix.Car3D");
            break;
            case 2 :
            Application.OpenURL("https://play.google.com/store/apps/details?id=www.Lanrazo.Zalritix.CarParking3D");
            break;
            case 3 :
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.Lanrazo.Zalritix.airhockeyfast");
            break;
            case 4 :
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.Lanrazo.Zalritix.Motocross");
            break;
            default:
            Application.OpenURL("https://play.google.com/store/apps/details?id=www.lanrazoZalritix.Bus3D");
            break;
        }
    }
}
