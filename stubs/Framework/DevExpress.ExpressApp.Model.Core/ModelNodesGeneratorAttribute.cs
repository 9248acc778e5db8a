// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorAttribute, names the generator that fills a model list node.
namespace DevExpress.ExpressApp.Model.Core {
	[AttributeUsage(AttributeTargets.Interface)]
	public class ModelNodesGeneratorAttribute : Attribute {
		public ModelNodesGeneratorAttribute(Type generatorType) { GeneratorType = generatorType; }
		public Type GeneratorType { get; }
	}
}
