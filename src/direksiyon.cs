/*
 * Draws an on-screen steering wheel and turns touch drags into a steering angle that EgimiAl
 * returns. While a finger that began inside the wheel's rectangle is held, the change in that
 * finger's angle around the wheel centre is added to the angle, which is clamped to plus or minus
 * maksimumDonusAcisi. After release the angle returns toward zero at direksiyonDuzelmeHizi degrees
 * per second. OnGUI rotates the texture by the same angle.
 */
using UnityEngine;

[System.Serializable]
public class direksiyon : MonoBehaviour {
    public float maksimumDonusAcisi = 500f;
    public float direksiyonEbat = 195f;
    public Vector2 deltaPivot = Vector2.zero;
    public float direksiyonDuzelmeHizi = 400f;
    public Texture2D direksiyonTexture;
    private float direksiyonEgim;
    private bool direksiyonTutuluyor;
    private Rect direksiyonKonum;
    private Vector2 direksiyonMerkez;
    private float direksiyonEskiEgim;
    private int parmakId = -1;
    public virtual void Start() {
        direksiyonTutuluyor = false;
        // The x term reduces to 15, so the wheel sits 15 pixels from the left and bottom edges in
        // GUI coordinates, where y is measured from the top.
        direksiyonKonum = new Rect(Screen.width - direksiyonEbat - (Screen.width - direksiyonEbat - 15), Screen.height - direksiyonEbat - 15, direksiyonEbat, direksiyonEbat);
        // The centre is kept in touch coordinates, with y measured from the bottom, so it can be
        // compared directly with Touch.position.
        direksiyonMerkez = new Vector2(direksiyonKonum.x + direksiyonKonum.width * 0.5f, Screen.height - direksiyonKonum.y - direksiyonKonum.height * 0.5f);
        direksiyonEgim = 0;
    }
    
    public virtual float EgimiAl() {
        return direksiyonEgim;
    }
    
    public virtual void Update() {
        if(direksiyonTutuluyor) {
            Vector2 parmakPosizyon = new Vector2();
            int n = 0;
            Touch[] touch = Input.touches;
            while (n < touch.Length) {
                if(touch[n].fingerId == parmakId) {
                    parmakPosizyon = touch[n].position;
                    if(touch[n].phase == TouchPhase.Ended || touch[n].phase == TouchPhase.Canceled) {
                        direksiyonTutuluyor = false;
                    }
                }
                n++;
            }
            // Vector2.Angle is unsigned, 0 to 180 degrees from straight up, so the finger's side
            // of the centre picks the sign below. Fingers within 20 pixels of the centre are
            // ignored, since small moves there change the angle a lot.
            float parmakEgim = Vector2.Angle(Vector2.up, parmakPosizyon - direksiyonMerkez);
            if(Vector2.Distance(parmakPosizyon, direksiyonMerkez) > 20) {
                if(parmakPosizyon.x > direksiyonMerkez.x) {
                    // For example, a finger on the right side that moves from 30 to 50 degrees off
                    // vertical subtracts 20 from direksiyonEgim.
                    direksiyonEgim -= parmakEgim - direksiyonEskiEgim;
                } else {
                    direksiyonEgim += parmakEgim - direksiyonEskiEgim;
                }
            }
            if(direksiyonEgim > maksimumDonusAcisi) {
                direksiyonEgim = maksimumDonusAcisi;
            } else {
                if(direksiyonEgim < -maksimumDonusAcisi) {
                    direksiyonEgim = -maksimumDonusAcisi;
                }
            }
            // Storing this frame's angle makes the next frame add only the new change.
            direksiyonEskiEgim = parmakEgim;
        } else {
            int n = 0;
            Touch[] touch = Input.touches;
            while (n < touch.Length) {
                if(touch[n].phase == TouchPhase.Began) {
                    // The touch y is flipped into GUI coordinates before the rectangle test, and
                    // the starting angle is recorded so the first drag frame measures from where
                    // the finger landed.
                    if(direksiyonKonum.Contains(new Vector2(touch[n].position.x, Screen.height - touch[n].position.y))) {
                        direksiyonTutuluyor = true;
                        direksiyonEskiEgim = Vector2.Angle(Vector2.up, touch[n].position - direksiyonMerkez);
                        parmakId = touch[n].fingerId;
                    }
                }
                n++;
            }
            if(!Mathf.Approximately(0, direksiyonEgim)) {
                // At the default 400 degrees per second and 0.02 seconds per frame, the wheel
                // recovers 8 degrees a frame, and any remainder under 8 snaps to zero.
                float duzelmeMiktari = direksiyonDuzelmeHizi * Time.deltaTime;
                if(Mathf.Abs(duzelmeMiktari) > Mathf.Abs(direksiyonEgim)) {
                    direksiyonEgim = 0;
                } else {
                    if(direksiyonEgim > 0) {
                        direksiyonEgim -= duzelmeMiktari;
                    } else {
                        direksiyonEgim += duzelmeMiktari;
                    }
                }
            }
        }
    }
    
    public virtual void OnGUI() {
        Matrix4x4 eskiMatris = GUI.matrix;
        // The rotation goes into GUI.matrix, which is saved and restored so that later GUI drawing
        // is not rotated.
        GUIUtility.RotateAroundPivot(-direksiyonEgim, direksiyonKonum.center + deltaPivot);
        GUI.DrawTexture(direksiyonKonum, direksiyonTexture);
        GUI.matrix = eskiMatris;
    }
}
