/*
 * Payment-choice panel. close hides it through a choose_payment notification, and loadingEnd hides
 * the connection panel after five seconds.
 */
using System.Collections;
using UnityEngine;

public class ChoosePaymentScript : MonoBehaviour
{
    public GameObject[] paymentMethods;

    public PayInfo payInfo;

    IEnumerator loadingEnd()
    {
        yield return new WaitForSeconds(5f);
        MainFacade.instance.SendNotification("connection_panel", false);
    }

    void close()
    {
        // The panel notification takes an object array whose first element is the show flag.
        object[] objs = new object[1];
        objs[0] = false;
        MainFacade.instance.SendNotification("choose_payment", objs);
    }
}
