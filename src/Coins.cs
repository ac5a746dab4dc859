/*
 * Shows the player's money in a UI text, rewriting it every RefreshDuration seconds, and opens the
 * shop popup when asked.
 */
using UnityEngine;
using eeGames.Widget;
using UnityEngine.UI;


public class Coins : MonoBehaviour
{
    public Text text;
	// Use this for initialization
    public float RefreshDuration = 0.5f;
	void Start ()
	{
	}

    private void FreshCoins()
    {
        text.text = string.Empty + Main.Sington().GetUserData().money;
    }

    public void OnShop()
    {
        WidgetManager.Instance.Push(WidgetName.popShopInMenu, true);
    }

    private float time = 0;
    void Update()
    {
        // Unscaled time keeps the counter refreshing even when Time.timeScale is 0.
        time += Time.unscaledDeltaTime;
        if (time >= this.RefreshDuration)
        {
            time = 0;
            this.FreshCoins();

        }
    }
}
