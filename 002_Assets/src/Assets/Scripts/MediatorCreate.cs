/**
 * 为面板注册一个Mediator, 把它关心的通知交给面板
 */
public class MediatorCreate
{
	private static int count = 0;

	public MediatorCreate (IPanel panel)
	{
		count++;
		MainFacade.instance.RegisterMediator (new GameMediator (panel, panel.GetType ().Name + "_mediator_" + count));
	}
}
