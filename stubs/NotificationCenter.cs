// Stand-in for the NotificationCenter script the scripts post through: observers register for a name,
// and a post calls the method of that name on each live observer; one without it is passed over.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
    }

    public static readonly NotificationCenter DefaultCenter = new NotificationCenter();

    private List<KeyValuePair<Component, string>> observers = new List<KeyValuePair<Component, string>>();

    public void AddObserver(Component observer, string name) => observers.Add(new KeyValuePair<Component, string>(observer, name));

    public void PostNotification(Component sender, string name)
    {
        Notification note = new Notification { sender = sender, name = name };
        foreach (KeyValuePair<Component, string> observer in observers.ToList().Where(o => o.Value == name && o.Key))
        {
            Messages.Call(observer.Key, name, note);
        }
    }
}
