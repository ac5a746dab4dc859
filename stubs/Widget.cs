// Stand-in for the widget (popup) manager asset (eeGames.Widget): keeps the stack of widgets pushed and
// logs each push; no widget is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget;

public enum WidgetName
{
    popShopInMenu
}

public class WidgetManager
{
    public static readonly WidgetManager Instance = new WidgetManager();

    public readonly Stack<WidgetName> shown = new Stack<WidgetName>();

    public void Push(WidgetName name, bool hideOld = false)
    {
        shown.Push(name);
        Debug.Log("Widget pushed: " + name);
    }
}
