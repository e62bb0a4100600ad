/*
 * Exposes a reklam GameObject field; Awake does nothing.
 */
using UnityEngine;

[System.Serializable]
public class reklamkontrol : MonoBehaviour {
    public GameObject reklam;
    private int ekranGenisligi;
    public virtual void Awake() {
    }
}
