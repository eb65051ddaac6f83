/*
 * Adapts an IPanel to a PureMVC mediator. Its notification interests come from the panel's
 * noticeList, and each notification is forwarded to receiveNotice for as long as the panel is
 * alive.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class GameMediator : IMediator
{
    private IPanel panel;
    private string name;

    public GameMediator(IPanel panel, string name)
    {
        this.panel = panel;
        this.name = name;
    }

    public IList<string> ListNotificationInterests()
    {
        return panel.noticeList();
    }

    public void HandleNotification(INotification notification)
    {
        // The cast selects Unity's overloaded ==, under which a destroyed object equals null. In
        // that case the mediator removes itself instead of calling into the dead panel.
        if (panel is Object && (Object)panel == null)
        {
            MainFacade.instance.RemoveMediator(name);
            return;
        }
        panel.receiveNotice(notification);
    }

    public void OnRegister()
    {
    }

    public void OnRemove()
    {
    }

    public string MediatorName
    {
        get { return name; }
    }

    public object ViewComponent
    {
        get { return panel; }
        set { panel = (IPanel)value; }
    }
}
