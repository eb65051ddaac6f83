// Stand-in for PureMVC's Patterns (Notification, SimpleCommand, Proxy, Facade): a small working facade that routes notifications to commands and mediators.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name) : this(name, null, null) { }
        public Notification(string name, object body) : this(name, body, null) { }
        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; private set; }
        public object Body { get; set; }
        public string Type { get; set; }

        public override string ToString()
        {
            return "Notification Name: " + Name + " Body: " + (Body == null ? "null" : Body.ToString()) + " Type: " + (Type ?? "null");
        }
    }

    public class SimpleCommand : ICommand
    {
        public virtual void Execute(INotification notification) { }
    }

    public class Proxy : IProxy
    {

        protected string m_proxyName;
        protected object m_data;

        public Proxy() : this("Proxy", null) { }
        public Proxy(string proxyName, object data)
        {
            m_proxyName = proxyName ?? "Proxy";
            m_data = data;
        }

        public string ProxyName { get { return m_proxyName; } }

        public virtual void OnRegister() { }
    }

    public class Facade
    {
        static Facade instance;

        readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();
        readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();
        readonly List<IMediator> mediators = new List<IMediator>();

        // The newest facade (e.g. a subclass singleton) becomes THE instance.
        protected Facade()
        {
            instance = this;
        }

        public static Facade Instance
        {
            get
            {
                if (instance == null) new Facade();
                return instance;
            }
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            if (commandType == null || !typeof(ICommand).IsAssignableFrom(commandType))
                throw new ArgumentException("Not a command type: " + commandType);
            commands[notificationName] = commandType;
        }

        public virtual void RegisterProxy(IProxy proxy)
        {
            proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            return proxyName != null && proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public virtual void RegisterMediator(IMediator mediator)
        {
            if (mediator == null || mediators.Contains(mediator)) return;
            if (mediator.MediatorName != null && HasMediator(mediator.MediatorName)) return;
            mediators.Add(mediator);
            mediator.OnRegister();
        }

        public virtual IMediator RetrieveMediator(string mediatorName)
        {
            return mediators.Find(m => m.MediatorName == mediatorName);
        }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator = RetrieveMediator(mediatorName);
            if (mediator != null)
            {
                mediators.Remove(mediator);
                mediator.OnRemove();
            }
            return mediator;
        }

        public virtual bool HasMediator(string mediatorName) { return RetrieveMediator(mediatorName) != null; }

        public virtual void SendNotification(string notificationName) { NotifyObservers(new Notification(notificationName)); }
        public virtual void SendNotification(string notificationName, object body) { NotifyObservers(new Notification(notificationName, body)); }
        public virtual void SendNotification(string notificationName, object body, string type) { NotifyObservers(new Notification(notificationName, body, type)); }

        // Runs a fresh instance of the registered command, then every interested mediator
        // (a snapshot, skipping mediators removed while the notification is being delivered).
        protected virtual void NotifyObservers(INotification notification)
        {
            Type commandType;
            if (commands.TryGetValue(notification.Name, out commandType))
                ((ICommand)Activator.CreateInstance(commandType)).Execute(notification);

            foreach (IMediator mediator in mediators.ToArray())
            {
                if (!mediators.Contains(mediator)) continue;
                IList<string> interests = mediator.ListNotificationInterests();
                if (interests != null && interests.Contains(notification.Name))
                    mediator.HandleNotification(notification);
            }
        }
    }
}
