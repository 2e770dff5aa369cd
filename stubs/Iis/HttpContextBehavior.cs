// Part of the IIS stand-in (see stubs/Iis/README in the project README): IIS's ASP.NET compatibility
// mode gives every WCF call HttpContext.Current; Mono's WCF does not. This endpoint behaviour,
// registered in Web.config, sets HttpContext.Current from the request being served (Mono keeps it
// on OperationContext.Current.RequestContext, property Context, then Source) before the service
// instance is built and before each operation runs. It also gives operations that return Task<T> the dispatch
// IIS's WCF gives them (Mono's WCF would serialize the Task itself): the reply carries T, the task's result.
// On the REST endpoint it writes the replies Mono's WCF cannot write without killing the host: the empty
// reply of a void operation, and a fault (sent as a JSON error with status 500, as the web encoder can't).
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;

namespace JalleRel.Hosting
{
    public class HttpContextBehavior : BehaviorExtensionElement, IEndpointBehavior, IDispatchMessageInspector, IInstanceProvider, IErrorHandler
    {
        private Type serviceType;
        private bool web;

        public override Type BehaviorType { get { return typeof(HttpContextBehavior); } }

        protected override object CreateBehavior() { return new HttpContextBehavior(); }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            serviceType = endpointDispatcher.ChannelDispatcher.Host.Description.ServiceType;
            endpointDispatcher.DispatchRuntime.InstanceProvider = this;
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
            web = endpoint.Binding is WebHttpBinding;
            if (web)
                endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(this);
            foreach (OperationDescription op in endpoint.Contract.Operations)
                if (TaskResult(op) != null)
                    endpointDispatcher.DispatchRuntime.Operations[op.Name].Invoker = new TaskInvoker(op.SyncMethod);
        }

        private static Type TaskResult(OperationDescription op)
        {
            Type type = op.SyncMethod == null ? null : op.SyncMethod.ReturnType;
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) ? type.GetGenericArguments()[0] : null;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            foreach (OperationDescription op in endpoint.Contract.Operations)
                if (TaskResult(op) != null)
                    op.Messages[1].Body.ReturnValue.Type = TaskResult(op);
        }

        // runs the operation on a pool thread (no synchronization context to come back to) and answers its result
        private class TaskInvoker : IOperationInvoker
        {
            private readonly MethodInfo method;
            public TaskInvoker(MethodInfo method) { this.method = method; }
            public bool IsSynchronous { get { return true; } }
            public object[] AllocateInputs() { return new object[method.GetParameters().Length]; }

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                outputs = new object[0];
                Task task = Task.Factory.StartNew(() => (Task)method.Invoke(instance, inputs)).Result;
                task.Wait();
                return task.GetType().GetProperty("Result").GetValue(task, null);
            }

            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) { throw new NotSupportedException(); }
        }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void Validate(ServiceEndpoint endpoint) { }

        private static void SetCurrent()
        {
            if (HttpContext.Current != null || OperationContext.Current == null || OperationContext.Current.RequestContext == null)
                return;
            object holder = OperationContext.Current.RequestContext;
            foreach (string name in new[] { "Context", "Source" })
            {
                var prop = holder == null ? null : holder.GetType().GetProperty(name);
                holder = prop == null ? null : prop.GetValue(holder, null);
            }
            if (holder is HttpContext)
                HttpContext.Current = (HttpContext)holder;
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            SetCurrent();
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (web && reply != null && reply.IsEmpty)
                reply = Raw(" ", HttpStatusCode.OK);
        }

        public bool HandleError(Exception error) { return true; }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            fault = Raw(Newtonsoft.Json.JsonConvert.SerializeObject(new { Message = error.Message }), HttpStatusCode.InternalServerError);
        }

        // Mono's web encoder writes a raw body only from its own (internal) RawMessage, so the reply is one of those
        private static readonly Type RawMessage = typeof(WebHttpBinding).Assembly.GetType("System.ServiceModel.Dispatcher.WebMessageFormatter+RawMessage", true);

        // a reply whose body is the given text as is (Mono writes no reply of zero bytes)
        private static Message Raw(string text, HttpStatusCode status)
        {
            var message = (Message)Activator.CreateInstance(RawMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { new System.IO.MemoryStream(Encoding.UTF8.GetBytes(text)) }, null);
            message.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Raw));
            var http = new HttpResponseMessageProperty { StatusCode = status };
            http.Headers[HttpResponseHeader.ContentType] = "application/json; charset=utf-8";
            message.Properties.Add(HttpResponseMessageProperty.Name, http);
            return message;
        }

        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            SetCurrent();
            return Activator.CreateInstance(serviceType);
        }

        public object GetInstance(InstanceContext instanceContext)
        {
            return GetInstance(instanceContext, null);
        }

        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
            var disposable = instance as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
