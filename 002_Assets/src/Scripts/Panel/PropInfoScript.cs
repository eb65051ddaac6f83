/*
 * Info panel for one prop style. init, called after style is set, registers for TUJIAN_LOADED and
 * fills the name, description and sprite. useProp opens the catalogue panel. When that reports
 * tujian_loaded, this starts breeding and, half a second later, sends the style as choose_prop and
 * removes both item panels.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;

public class PropInfoScript : MonoBehaviour, IPanel
{
    public PropComponent propc;
    public string style;
    private IList<string> list = new List<string>();
	public void init(){
        list.Add(Constants.TUJIAN_LOADED);

        MediatorCreate mediatorCreate = new MediatorCreate(this);
		// The localized text has to contain "name#description", otherwise propInfo[1] throws.
		string[] propInfo = I18N.text(style).Split(new char[]{'#'} );
		propc.name.text = propInfo[0];
		propc.desc.text = propInfo[1];
		propc.item.spriteName = style;
	}

    void close()
    {
        object[] objs = new object[1];
        objs[0] = false;
        MainFacade.instance.SendNotification("prop_info", objs);
    }

    void useProp()
    {  
      MainFacade.instance.SendNotification("tujian_panel",true);
    }

    void delayChooseProp()
    {
        MainFacade.instance.SendNotification("choose_prop", style);
        UILayer.removePanel("ChooseProp");
        UILayer.removePanel("PropInfo");
    }

    #region PureMVC
    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "tujian_loaded":
                MainFacade.instance.SendNotification("breeding", true);
                // Referenced by name, so renaming delayChooseProp breaks the delayed step.
                Invoke("delayChooseProp",0.5f);
                break;
        }
    }

    public IList<string> noticeList()
    {
        return list;
    }
    #endregion
}
