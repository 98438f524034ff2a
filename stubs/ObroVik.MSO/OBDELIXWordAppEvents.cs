// Stand-in for the Add-in Express core's Word application events component: it connects to the events of
// the Application the host hands the module (found by name through reflection) and raises its own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace ObroVik.MSO
{
    public class OBDELIXWordAppEvents : Component
    {
        private object application;
        private readonly List<KeyValuePair<EventInfo, Delegate>> connected = new List<KeyValuePair<EventInfo, Delegate>>();

        public OBDELIXWordAppEvents(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public event OBDELIXHostActiveObject_EventHandler DocumentOpen;
        public event OBDELIXHostActiveObject_EventHandler NewDocument;
        public event OBDELIXWordProtectedViewWindowOpen_EventHandler ProtectedViewWindowOpen;

        internal void Connect(object app)
        {
            application = app;
            ConnectEvent("DocumentOpen", "RaiseDocumentOpen");
            ConnectEvent("NewDocument", "RaiseNewDocument");
            ConnectEvent("ProtectedViewWindowOpen", "RaiseProtectedViewWindowOpen");
        }

        internal void Disconnect()
        {
            foreach (KeyValuePair<EventInfo, Delegate> pair in connected)
                pair.Key.RemoveEventHandler(application, pair.Value);
            connected.Clear();
            application = null;
        }

        // hooks a one-argument event of the Application to one of the Raise methods below
        private void ConnectEvent(string eventName, string raiseMethod)
        {
            EventInfo info = application.GetType().GetEvent(eventName);
            if (info == null)
                return;
            ParameterInfo[] parameters = info.EventHandlerType.GetMethod("Invoke").GetParameters();
            if (parameters.Length != 1)
                return;
            ParameterExpression argument = Expression.Parameter(parameters[0].ParameterType, "hostObj");
            MethodInfo raise = GetType().GetMethod(raiseMethod, BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handler = Expression.Lambda(info.EventHandlerType,
                Expression.Call(Expression.Constant(this), raise, Expression.Convert(argument, typeof(object))), argument).Compile();
            info.AddEventHandler(application, handler);
            connected.Add(new KeyValuePair<EventInfo, Delegate>(info, handler));
        }

        private void RaiseDocumentOpen(object doc)
        {
            if (DocumentOpen != null)
                DocumentOpen(this, doc);
        }

        private void RaiseNewDocument(object doc)
        {
            if (NewDocument != null)
                NewDocument(this, doc);
        }

        private void RaiseProtectedViewWindowOpen(object window)
        {
            if (ProtectedViewWindowOpen != null)
                ProtectedViewWindowOpen(this, window);
        }
    }
}
