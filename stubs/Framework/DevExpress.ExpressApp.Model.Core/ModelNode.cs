// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNode, a node of the application model (values by property name, child nodes by id).
namespace DevExpress.ExpressApp.Model.Core {
	// Model nodes are class proxies of ModelNode (or ModelApplicationBase) that also implement the node's model
	// interfaces and their extenders; ModelNodeInterceptor maps those interface members to the methods below.
	public class ModelNode : IModelNode {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<ModelNode> nodes = new List<ModelNode>();
		internal ModelApplicationCreator Creator { get; set; }
		internal IList<Type> Interfaces { get; set; }
		public string Id { get; internal set; }
		public ModelNode Parent { get; internal set; }
		public ModelApplicationBase Root {
			get { return Parent == null ? this as ModelApplicationBase : Parent.Root; }
		}
		public IModelApplication Application {
			get { return Root as IModelApplication; }
		}
		// The position among the parent's nodes unless set (a column's Index below zero hides it).
		public int? Index {
			get { return values.TryGetValue("Index", out object index) ? (int?)index : Parent?.nodes.IndexOf(this); }
			set { values["Index"] = value; }
		}
		public int NodeCount {
			get { lock(nodes) { return nodes.Count; } }
		}
		public ModelNode GetNode(int index) {
			lock(nodes) { return nodes[index]; }
		}
		public ModelNode GetNode(string id) {
			lock(nodes) { return nodes.FirstOrDefault(n => n.Id == id); }
		}
		internal IList<ModelNode> Nodes {
			get { lock(nodes) { return nodes.ToList(); } }
		}
		public T AddNode<T>(string id) {
			return (T)(object)AddNode(typeof(T), id);
		}
		internal ModelNode AddNode(Type nodeType, string id) {
			ModelNode node = Creator.CreateNode(nodeType);
			node.Id = id;
			node.Parent = this;
			lock(nodes) {
				nodes.Add(node);
			}
			Creator.GenerateNodes(node, nodeType);
			return node;
		}
		public T GetValue<T>(string name) {
			object value = GetValue(name, typeof(T));
			return value == null ? default(T) : (T)value;
		}
		public void SetValue<T>(string name, T value) {
			SetValue(name, (object)value);
		}
		internal void SetValue(string name, object value) {
			if(name == "Index") {
				Index = (int?)value;
				return;
			}
			Creator.SetValue(this, values, name, value);
		}
		// A value set on this node, else a child node with that id, else the [DomainLogic] Get_<name> result,
		// else the property's [DefaultValue]; a list or generated child node is created on first read.
		internal object GetValue(string name, Type type) {
			if(name == "Id") {
				return Id;
			}
			if(name == "Index") {
				return Index;
			}
			if(Creator.TryGetValue(this, values, name, out object value)) {
				return value;
			}
			ModelNode child = type.IsInterface ? GetNode(name) : null;
			if(child != null) {
				return child;
			}
			System.Reflection.MethodInfo getter = Creator.FindLogicMethod(this, "Get_" + name, new object[0]);
			if(getter != null) {
				return getter.Invoke(null, new object[] { this });
			}
			// A member's view item takes the values it shares with its model member from there.
			if(this is IModelMemberViewItem item && name != "ModelMember" && item.ModelMember is ModelNode member && member.FindProperty(name) != null) {
				return member.GetValue(name, type);
			}
			System.Reflection.PropertyInfo property = FindProperty(name);
			DefaultValueAttribute defaultValue = property?.GetCustomAttributes(typeof(DefaultValueAttribute), true).OfType<DefaultValueAttribute>().FirstOrDefault();
			if(defaultValue != null) {
				return ConvertValue(defaultValue.Value, type);
			}
			if(type.IsInterface && property != null && !property.CanWrite
				&& (typeof(IEnumerable).IsAssignableFrom(type) || type.IsDefined(typeof(ModelNodesGeneratorAttribute), false))) {
				lock(nodes) {
					return GetNode(name) ?? AddNode(type, name);
				}
			}
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}
		internal System.Reflection.PropertyInfo FindProperty(string name) {
			return Interfaces.Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
		}
		internal static object ConvertValue(object value, Type type) {
			Type targetType = Nullable.GetUnderlyingType(type) ?? type;
			if(value == null || targetType.IsInstanceOfType(value)) {
				return value;
			}
			if(targetType.IsEnum) {
				return value is string text ? Enum.Parse(targetType, text) : Enum.ToObject(targetType, value);
			}
			if(targetType == typeof(Type)) {
				return Type.GetType((string)value) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType((string)value)).FirstOrDefault(t => t != null);
			}
			TypeConverter converter = TypeDescriptor.GetConverter(targetType);
			if(value is string && converter.CanConvertFrom(typeof(string))) {
				return converter.ConvertFromInvariantString((string)value);
			}
			return Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
		}
		public override string ToString() {
			return Id;
		}
	}
}
