/*
 * Prompt with two buttons. Both close it, and skip also sends skip_openbox first.
 */
using UnityEngine;

public class ConnectionChangePanelScript : MonoBehaviour
{
    void confirm()
    {
        UILayer.removePanel("ConnectionChangePanel");
    }

    void skip()
    {
        MainFacade.instance.SendNotification("skip_openbox");
        UILayer.removePanel("ConnectionChangePanel");
    }
}
