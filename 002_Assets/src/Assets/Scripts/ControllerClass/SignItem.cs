/*
 * Animates a claimed day. showEffect starts the ScaleCtrl; its reverse start shows round and
 * starts the AlphaCtrl, and its reverse end sets the green sprite, shows message 1161 and destroys
 * round.
 */
using UnityEngine;
using com.almetor.game;

public class SignItem : MonoBehaviour
{
	public UISprite state;
	public GameObject fill;
	public UILabel title;
	public GameObject round;

	public AlphaCtrl ac;
	public ScaleCtrl sc;
	void Awake()
	{
		sc.startReverse = scaleStart;
		sc.endReverse = scaleEnd;
	}

	void scaleEnd()
	{
		state.spriteName = "u_btnGreen_default";
		
		MainFacade.instance.SendNotification("out_panel", I18N.text(1161));
		Destroy(round);
	}

	void scaleStart()
	{
		ac.enabled = true;
		round.SetActive(true);
	}

	public void showEffect()
	{
		sc.enabled = true;
	}
}
