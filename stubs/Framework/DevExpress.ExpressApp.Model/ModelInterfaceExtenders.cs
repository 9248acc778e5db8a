// Stand-in for the application framework: DevExpress.ExpressApp.Model.ModelInterfaceExtenders, the interfaces modules add to the nodes of a model interface.
namespace DevExpress.ExpressApp.Model {
	public class ModelInterfaceExtenders {
		readonly Dictionary<Type, List<Type>> extenders = new Dictionary<Type, List<Type>>();
		public void Add<TExtendedInterface, TInterfaceExtender>() {
			if(!extenders.TryGetValue(typeof(TExtendedInterface), out List<Type> list)) {
				list = new List<Type>();
				extenders.Add(typeof(TExtendedInterface), list);
			}
			if(!list.Contains(typeof(TInterfaceExtender))) {
				list.Add(typeof(TInterfaceExtender));
			}
		}
		internal IEnumerable<Type> GetExtenders(Type extendedInterface) {
			return extenders.TryGetValue(extendedInterface, out List<Type> list) ? list : Enumerable.Empty<Type>();
		}
	}
}
