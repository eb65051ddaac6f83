using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class GameMediator : IMediator
{
    public IList<string> ListNotificationInterests()
    {
        return new List<string>();
    }

    public void HandleNotification(INotification notification)
    {
    }

    public void OnRegister()
    {
    }

    public void OnRemove()
    {
    }

    public string MediatorName
    {
        get { return null; }
    }

    public object ViewComponent
    {
        get { return null; }
        set { }
    }
}
