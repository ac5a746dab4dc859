/*
 * Greys out its image at Start when the SDKManager interstitial flag is off. On pointer release
 * while that flag is on, it resets TimeManager.scale to 1 and pushes the in-menu shop widget.
 */
using eeGames.Widget;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RemoveAdButton : MonoBehaviour, IPointerUpHandler {
    
    private void Start()
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen == false)
        {
            GetComponent<Image>().color = Color.grey;
        }
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen)
        {
            TimeManager.scale = 1.0f;
            WidgetManager.Instance.Push(WidgetName.popShopInMenu);
        }
    }

}
