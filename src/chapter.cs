/*
 * Removes this object at start when its chapterPlace key holds a positive value. ChapterDone
 * stores 1 there and removes the object.
 */
using UnityEngine;

public class chapter : MonoBehaviour {
    public string chapterPlace;

    void Start()
    {
        int tehty = PlayerPrefs.GetInt(chapterPlace);
        if (tehty > 0)
        {
            Destroy(this.gameObject);
        }
    }

    public void ChapterDone()
    {
        PlayerPrefs.SetInt(chapterPlace, 1);
        Destroy(this.gameObject);
    }

}
