// Stand-in for the application framework: DevExpress.ExpressApp.FileModelStore, model differences from <path>/<name>.xafml when that file exists.
namespace DevExpress.ExpressApp {
	public class FileModelStore : ModelDifferenceStore {
		readonly string fileName;
		public FileModelStore(string path, string name) {
			fileName = System.IO.Path.Combine(path, name + ".xafml");
		}
		public override void Load(ModelApplicationBase model) {
			if(System.IO.File.Exists(fileName)) {
				Apply(model, System.Xml.Linq.XDocument.Load(fileName).Root);
			}
		}
		// Attributes are the node's values; a child element is the child node with its Id attribute, or else the
		// node's child named like the element (Views, BOModel, ...). Nodes the model does not have are skipped.
		static void Apply(ModelNode node, System.Xml.Linq.XElement element) {
			foreach(System.Xml.Linq.XAttribute attribute in element.Attributes().Where(a => a.Name.LocalName != "Id")) {
				System.Reflection.PropertyInfo property = node.FindProperty(attribute.Name.LocalName);
				if(property != null) {
					node.SetValue(property.Name, ModelNode.ConvertValue(attribute.Value, property.PropertyType));
				}
			}
			foreach(System.Xml.Linq.XElement childElement in element.Elements()) {
				string id = (string)childElement.Attribute("Id");
				ModelNode child = id != null ? node.GetNode(id) : node.GetNode(childElement.Name.LocalName);
				if(child == null && id == null && node.FindProperty(childElement.Name.LocalName) is System.Reflection.PropertyInfo property && property.PropertyType.IsInterface) {
					child = node.GetValue(property.Name, property.PropertyType) as ModelNode;
				}
				if(child != null) {
					Apply(child, childElement);
				}
			}
		}
	}
}
