// Stand-in for the application framework: maps the model interface members of a node proxy to its ModelNode (values, child nodes, logic methods).
namespace DevExpress.ExpressApp.Model.Core {
	/// <summary>
	/// The framework compiles generated classes for its model interfaces; this stub instead answers
	/// each interface member at run time, with this Castle interceptor routing it to the node's
	/// values, child nodes or logic methods.
	/// </summary>
	internal class ModelNodeInterceptor : Castle.DynamicProxy.IInterceptor {
		public void Intercept(Castle.DynamicProxy.IInvocation invocation) {
			System.Reflection.MethodInfo method = invocation.Method;
			if(!method.DeclaringType.IsInterface) {
				invocation.Proceed();
				return;
			}
			ModelNode node = (ModelNode)invocation.Proxy;
			object[] arguments = invocation.Arguments;
			string name = method.Name;
			if(method.DeclaringType.IsAssignableFrom(typeof(ModelNode))) {
				// IModelNode, implemented by ModelNode itself (the proxy re-implements it for the additional interfaces).
				System.Reflection.InterfaceMapping map = typeof(ModelNode).GetInterfaceMap(method.DeclaringType);
				System.Reflection.MethodInfo target = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, method.IsGenericMethod ? method.GetGenericMethodDefinition() : method)];
				invocation.ReturnValue = (method.IsGenericMethod ? target.MakeGenericMethod(method.GetGenericArguments()) : target).Invoke(node, arguments);
			}
			else if(method.IsSpecialName && name == "get_Item" && arguments.Length == 1) {
				invocation.ReturnValue = method.GetParameters()[0].ParameterType == typeof(string) ? node.GetNode((string)arguments[0]) : node.GetNode((int)arguments[0]);
			}
			else if(method.IsSpecialName && name == "get_Count" && arguments.Length == 0) {
				invocation.ReturnValue = node.NodeCount;
			}
			else if(method.IsSpecialName && name.StartsWith("get_") && arguments.Length == 0) {
				invocation.ReturnValue = node.GetValue(name.Substring(4), method.ReturnType);
			}
			else if(method.IsSpecialName && name.StartsWith("set_") && arguments.Length == 1) {
				node.SetValue(name.Substring(4), arguments[0]);
			}
			else if(name == "GetEnumerator" && arguments.Length == 0) {
				IList<ModelNode> nodes = node.Nodes;
				if(method.ReturnType.IsGenericType) {
					Type itemType = method.ReturnType.GetGenericArguments()[0];
					invocation.ReturnValue = ((IEnumerable)typeof(Enumerable).GetMethod("OfType").MakeGenericMethod(itemType).Invoke(null, new object[] { nodes })).GetEnumerator();
				}
				else {
					invocation.ReturnValue = nodes.GetEnumerator();
				}
			}
			else {
				System.Reflection.MethodInfo logic = node.Creator.FindLogicMethod(node, name, arguments);
				if(logic == null) {
					throw new InvalidOperationException(string.Format("No [DomainLogic] class implements {0}.{1} for model node '{2}'.", method.DeclaringType.Name, name, node.Id));
				}
				invocation.ReturnValue = logic.Invoke(null, new object[] { node }.Concat(arguments).ToArray());
			}
		}
	}
}
