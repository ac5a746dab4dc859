/*
 * A level button on the level-select map. It shows its level number with either a lock overlay or
 * up to starCount star images. Clicking it while unlocked stores its level as the user's current
 * level and loads the Garage scene through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour {
    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public int level = 0;
	public int starCount = 0;
	public bool islock;
    void Start () {
	
	}

    public bool hideDarkStar = true;

    [ContextMenu("SetLock")]
    public void SetLock()
    {
        islock = true;
        lockimage.gameObject.SetActive(true);
        // Locking leaves the star images as they are, so stars already shown stay active.
        levelText.text = "" + level;
    }

    [ContextMenu("SetUnLock")]
    public void SetUnLock()
    {
        islock = false;
        lockimage.gameObject.SetActive(false);
        levelText.text = "" + level;
        for (int i = 0; i < stars.Length; i++)
        {
            // Stars are shown in order from the first. With starCount 2 and three stars, indices 0
            // and 1 are shown and index 2 is hidden. A starCount above stars.Length shows them
            // all.
            if(i < starCount)
            {
                stars[i].gameObject.SetActive(true);
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }
        }
    }

    public void OnClick()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Menu_Click01");
        // A locked icon still plays the click sound but does nothing else.
        if (islock == false)
        {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("Garage", "Loading");
            GoogleAnalyticsV4.instance.LogScreen("PlayLevel:" + level.ToString());
        }
    }

}
