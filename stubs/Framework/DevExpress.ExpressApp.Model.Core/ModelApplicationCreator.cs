// Stand-in for the application framework: makes model nodes for any interface set (Castle DynamicProxy class proxies) with the modules' extenders, logic classes and generator updaters.
namespace DevExpress.ExpressApp.Model.Core {
	internal class ModelApplicationCreator {
		static readonly Castle.DynamicProxy.ProxyGenerator proxyGenerator = new Castle.DynamicProxy.ProxyGenerator();
		readonly ModelNodeInterceptor interceptor = new ModelNodeInterceptor();
		readonly List<Type> logicClasses;
		[ThreadStatic]
		static int generating;
		internal ModelApplicationCreator(ModelInterfaceExtenders extenders, ModelNodesGeneratorUpdaters updaters, IEnumerable<Type> logicClasses, EditorDescriptorsFactory editorDescriptors) {
			Extenders = extenders;
			EditorDescriptors = editorDescriptors;
			Updaters = updaters;
			this.logicClasses = logicClasses.Where(t => t.IsDefined(typeof(DomainLogicAttribute), false)).Distinct().ToList();
		}
		internal ModelInterfaceExtenders Extenders { get; }
		internal ModelNodesGeneratorUpdaters Updaters { get; }
		internal EditorDescriptorsFactory EditorDescriptors { get; }
		internal ModelNode CreateNode(Type nodeType) {
			return CreateNode(nodeType, typeof(ModelNode));
		}
		internal ModelNode CreateNode(Type nodeType, Type nodeClass) {
			List<Type> interfaces = new List<Type>();
			AddInterface(interfaces, nodeType);
			for(int i = 0; i < interfaces.Count; i++) {
				foreach(Type extender in Extenders.GetExtenders(interfaces[i])) {
					AddInterface(interfaces, extender);
				}
			}
			Type[] proxied = interfaces.Where(t => !t.IsAssignableFrom(nodeClass)).ToArray();
			ModelNode node = (ModelNode)proxyGenerator.CreateClassProxy(nodeClass, proxied, interceptor);
			node.Creator = this;
			node.Interfaces = interfaces;
			return node;
		}
		static void AddInterface(List<Type> interfaces, Type type) {
			foreach(Type item in new[] { type }.Concat(type.GetInterfaces())) {
				if(!interfaces.Contains(item)) {
					interfaces.Add(item);
				}
			}
		}
		// A list node whose interface names a generator ([ModelNodesGenerator]) is filled by it, then by the modules' updaters of that generator.
		internal void GenerateNodes(ModelNode node, Type nodeType) {
			ModelNodesGeneratorAttribute attribute = (ModelNodesGeneratorAttribute)nodeType.GetCustomAttributes(typeof(ModelNodesGeneratorAttribute), true).FirstOrDefault();
			if(attribute != null) {
				RunGenerator((ModelNodesGeneratorBase)Activator.CreateInstance(attribute.GeneratorType), node);
			}
		}
		internal void RunGenerator(ModelNodesGeneratorBase generator, ModelNode node) {
			generating++;
			try {
				generator.GenerateNodes(node);
				foreach(IModelNodesGeneratorUpdater updater in Updaters.GetUpdaters(generator.GetType())) {
					updater.UpdateNode(node);
				}
			}
			finally {
				generating--;
			}
		}
		internal T Generate<T>(Func<T> action) {
			generating++;
			try {
				return action();
			}
			finally {
				generating--;
			}
		}
		// A logic class method of one of the node's interfaces: static, the node first, then the arguments.
		internal System.Reflection.MethodInfo FindLogicMethod(ModelNode node, string name, object[] arguments) {
			foreach(Type logicClass in logicClasses) {
				if(!logicClass.GetCustomAttributes(typeof(DomainLogicAttribute), false).Any(a => node.Interfaces.Contains(((DomainLogicAttribute)a).InterfaceType))) {
					continue;
				}
				foreach(System.Reflection.MethodInfo method in logicClass.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
					System.Reflection.ParameterInfo[] parameters = method.GetParameters();
					if(method.Name == name && parameters.Length == arguments.Length + 1 && parameters[0].ParameterType.IsInstanceOfType(node)) {
						return method;
					}
				}
			}
			return null;
		}
		// Values of a shared model with multiple masters: what is set outside generation goes to the current
		// master's layer (ModelMultipleMasterStore.Instance, one per request), so one request's changes stay its own.
		internal IDictionary<string, object> GetValues(ModelNode node, IDictionary<string, object> ownValues) {
			if(generating > 0 || node.Root == null || !node.Root.HasMultipleMasters || ModelMultipleMasterStore.Instance == null) {
				return ownValues;
			}
			return ModelMultipleMasterStore.Instance.GetItem(node).Values;
		}
		internal void SetValue(ModelNode node, IDictionary<string, object> ownValues, string name, object value) {
			IDictionary<string, object> values = GetValues(node, ownValues);
			lock(values) {
				values[name] = value;
			}
		}
		internal bool TryGetValue(ModelNode node, IDictionary<string, object> ownValues, string name, out object value) {
			IDictionary<string, object> layer = GetValues(node, ownValues);
			lock(layer) {
				if(layer.TryGetValue(name, out value)) {
					return true;
				}
			}
			lock(ownValues) {
				return ownValues.TryGetValue(name, out value);
			}
		}
	}
}
