// Stand-in for the application framework: DevExpress.ExpressApp.Utils.LightDictionary, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class LightDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
	}
}
