/*
 * Runs the pause, game-over and level-complete screens from the flags paused, oyunBittiMi and
 * bolumTamamlandiMi, which sayac also sets. Escape toggles the pause through Time.timeScale. While
 * paused, OnGUI draws the main button for the current state, with Restart and Main Menu below it.
 * On game over it starts durdur, which counts the session in PlayerPrefs and stores the best
 * score. Finishing a level saves progress and loads the next scene, going back to scene 0 after
 * the last one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenu : MonoBehaviour {
    public GUIStyle BigTextStyle;
    public float X;
    public float Y;
    public float XL;
    public float YL;
    public GameObject paraBonus;
    public GameObject bestScoreArkaplan;
    public GUIText textYuksekSkor;
    public Texture resume;
    public Texture restart;
    public Texture MainMenu;
    public Texture GameOver;
    public Texture NextLevel;
    public float KoordinatX;
    public float KoordinatY;
    public float BolumX;
    public float BolumY;
    public bool paused;
    public bool oyunBittiMi;
    public bool bolumTamamlandiMi;
    public bool carptiMi;
    /// <summary>
    /// Counts game-over sessions across runs, read from and written to the "reklamSayisi" key.
    /// </summary>
    private int intGecisReklamGosterim;
    public int intGirdiMi;
    private CarMain carmain;
    public int[] leveller;
    public virtual void Start() {
        intGecisReklamGosterim = PlayerPrefs.GetInt("reklamSayisi");
        intGirdiMi = 0;
        carmain = ((CarMain)(GameObject.Find("MAIN").GetComponent(typeof(CarMain))));
        Screen.showCursor = true;
        Screen.lockCursor = false;
        paused = false;
        oyunBittiMi = false;
        bolumTamamlandiMi = false;
        bestScoreArkaplan.SetActive(false);
    }
    
    public virtual void Update() {
        if(Input.GetKeyDown("escape") && !oyunBittiMi) {
            // Only a time scale of exactly 1 counts as running, because pauseGame sets a tiny
            // nonzero scale; Escape is ignored after game over.
            if(Time.timeScale == 1) {
                pauseGame();
                paused = true;
            } else {
                resumeGame();
                paused = false;
            }
        }
    }
    
    public virtual void resumeGame() {
        Time.timeScale = 1;
        Screen.showCursor = true;
        Screen.lockCursor = false;
        AudioListener.pause = false;
        paused = false;
        oyunBittiMi = false;
        bolumTamamlandiMi = false;
    }
    
    public virtual void pauseGame() {
        Time.timeScale = 0.00001f;
        Screen.showCursor = false;
        Screen.lockCursor = true;
        AudioListener.pause = true;
    }
    
    /// <summary>
    /// OnGUI starts this on every GUI event while the game-over screen shows. Once carptiMi is set,
    /// calls skip the wait and only refresh the best score. A call that waited resumes outside
    /// OnGUI, so only one that did not wait draws the label.
    /// </summary>
    public virtual System.Collections.IEnumerator durdur() {
        bool onGUIdaMi = carptiMi;
        if(!carptiMi) {
            // The wait runs on scaled time while play still runs at full speed, so play goes on
            // for two seconds before pauseGame. Were pauseGame first, the scale of 0.00001 would
            // stretch the wait to 200,000 real seconds.
            yield return new WaitForSeconds(2);
            pauseGame();
            carptiMi = true;
            // Several calls can be waiting at once, because OnGUI keeps starting durdur until the
            // first wait ends. intGirdiMi lets only the first raise the count: it goes from 1 to
            // 5, and later calls reach 6 and are set back to 5. Start resets it, so this happens
            // once per scene.
            intGirdiMi++;
            if(intGirdiMi == 1) {
                intGirdiMi = 5;
                intGecisReklamGosterim++;
                PlayerPrefs.SetInt("reklamSayisi", intGecisReklamGosterim);
            } else {
                if(intGirdiMi > 5) {
                    intGirdiMi = 5;
                }
            }
        }
        // "Para1" keeps the larger of the stored value and carmain.para: a stored 900 with para
        // 600 stays 900, and para 1200 replaces it.
        int enBuyukSkor = PlayerPrefs.GetInt("Para1");
        if(enBuyukSkor > carmain.para) {
            PlayerPrefs.SetInt("Para1", enBuyukSkor);
        } else {
            PlayerPrefs.SetInt("Para1", (int)(carmain.para));
        }
        bestScoreArkaplan.SetActive(true);
        paraBonus.SetActive(false);
        if(onGUIdaMi)
            GUI.Label(new Rect(X*Screen.width,Y*Screen.height,XL*Screen.width,YL*Screen.height), string.Format("{0:0.}","Best score : " + PlayerPrefs.GetInt("Para1")), BigTextStyle);
    }
    
    public virtual void OnGUI() {
        if(paused) {
            Screen.showCursor = false;
            Screen.lockCursor = true;
            if(oyunBittiMi) {
                // Every button shares this shape: with a 1000-pixel width, KoordinatX 2 puts it at
                // x 500 and BolumX 4 makes it 750 wide. Restart and Main Menu sit 120 and 240
                // pixels lower. Clicking the game-over button does nothing.
                if(GUI.Button(new Rect(Screen.width - Screen.width / KoordinatX, Screen.height - Screen.height / KoordinatY, Screen.width - Screen.width / BolumX, Screen.height - Screen.height / BolumY), GameOver)) {
                }
                StartCoroutine_Auto(durdur());
            } else {
                if(bolumTamamlandiMi) {
                    if(GUI.Button(new Rect(Screen.width - Screen.width / KoordinatX, Screen.height - Screen.height / KoordinatY, Screen.width - Screen.width / BolumX, Screen.height - Screen.height / BolumY), NextLevel)) {
                        resumeGame();
                        LoadNextLevel();
                    }
                } else {
                    if(GUI.Button(new Rect(Screen.width - Screen.width / KoordinatX, Screen.height - Screen.height / KoordinatY, Screen.width - Screen.width / BolumX, Screen.height - Screen.height / BolumY), resume)) {
                        resumeGame();
                    }
                }
            }
            if(GUI.Button(new Rect(Screen.width - Screen.width / KoordinatX, (Screen.height - Screen.height / KoordinatY) + 120, Screen.width - Screen.width / BolumX, Screen.height - Screen.height / BolumY), restart)) {
                resumeGame();
                Application.LoadLevel(Application.loadedLevel);
            }
            if(GUI.Button(new Rect(Screen.width - Screen.width / KoordinatX, (Screen.height - Screen.height / KoordinatY) + 240, Screen.width - Screen.width / BolumX, Screen.height - Screen.height / BolumY), MainMenu)) {
                // Time scale, the sound pause and the cursor persist across scene loads, so the game
                // is resumed before returning to the menu, as Restart does.
                resumeGame();
                Application.LoadLevel(0);
            }
        }
    }
    
    public virtual void LoadNextLevel() {
        int totalLevels = Application.levelCount;
        // loadedLevel is the current build index. With 5 scenes the last index is 4, so scene 2
        // saves level 2 and loads scene 3, and scene 4 loads scene 0 without saving.
        int nextLevel = Application.loadedLevel;
        totalLevels -= 1;
        if(nextLevel < totalLevels) {
            levelKaydet(nextLevel);
            Application.LoadLevel(nextLevel + 1);
        } else {
            Application.LoadLevel(0);
        }
    }
    
    public virtual void levelKaydet(int levelNumarasi) {
        // levelNumarasi must be a valid index into leveller; 100 is stored both in the array and
        // under "level" plus the index, for example "level2".
        leveller[levelNumarasi] = 100;
        PlayerPrefs.SetInt("level" + levelNumarasi, leveller[levelNumarasi]);
        print("level  " + levelNumarasi + "   kayıt edildi");
    }
}
