using UnityEngine;

public class chapter : MonoBehaviour {
    public string chapterPlace;

    /// <summary>
    /// Once ChapterDone has stored 1 under chapterPlace, this object is removed on every later
    /// load.
    /// </summary>
    void Start()
    {
        int nn = PlayerPrefs.GetInt(chapterPlace);
        if (nn > 0)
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
