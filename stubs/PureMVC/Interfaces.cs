// Stand-in for PureMVC's interfaces (INotification, ICommand, IProxy, IMediator) used by the game's MVC layer.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; set; }
        string Type { get; set; }
    }

    public interface ICommand
    {
        void Execute(INotification notification);
    }

    public interface IProxy
    {
        string ProxyName { get; }
        void OnRegister();
    }

    public interface IMediator
    {
        string MediatorName { get; }
        object ViewComponent { get; set; }
        IList<string> ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }
}
