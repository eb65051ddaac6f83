/*
 * Registers for the "fishs_particle" notice through MediatorCreate. On that notice it activates
 * itself and starts a loop that restarts one randomly chosen fish particle system every 8 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 用于生成大红鱼和
/// data:2014.6.10
/// </summary>
public class ParticleFishsManager : MonoBehaviour , IPanel {

	public ParticleSystem[] fishsParticle;
	
	private IList<string> list = new List<string>(); 

	void Awake(){
		list.Add ("fishs_particle");
		new MediatorCreate (this);
	}
	
    /// <summary>
    /// 大红鱼
    /// </summary>
    private void showFishs()
    {
        //随机显示
        int i = UnityEngine.Random.Range(0, fishsParticle.Length);
        // The integer Random.Range never returns Length. Earlier chosen systems stay active.
        fishsParticle[i].gameObject.SetActive(true);

        //播放鱼群动画
		fishsParticle [i].Stop ();
		fishsParticle [i].Play ();
        // Each later notice calls showFishs again, which schedules another pending Invoke.
        Invoke("showFishs", 8f);
    }

    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "fishs_particle":
                this.gameObject.SetActive(true);
                showFishs();
                break;
        }
    }

    public IList<string> noticeList()
    {
        return list;
    }
}
