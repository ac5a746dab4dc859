using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A UI panel shown and hidden by the name it answers to.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;
    public float duration = 0.3f;

    /// <summary>
    /// Shows every panel of that name, scaling it up from nothing.
    /// </summary>
    public static void ShowTween(string name)
    {
        foreach (UITween panel in Panels(name))
        {
            panel.DOKill();
            panel.gameObject.SetActive(true);
            panel.transform.localScale = Vector3.zero;
            panel.transform.DOScale(Vector3.one, panel.duration).SetTarget(panel);
        }
    }

    public static void HideTween(string name)
    {
        foreach (UITween panel in Panels(name))
        {
            panel.DOKill();
            panel.gameObject.SetActive(false);
        }
    }

    private static UITween[] Panels(string name)
    {
        return FindObjectsOfType<UITween>(true).Where(p => p.tweenName == name).ToArray();
    }
}
