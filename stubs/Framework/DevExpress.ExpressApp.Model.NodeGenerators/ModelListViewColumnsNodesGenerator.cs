// Stand-in for the application framework: DevExpress.ExpressApp.Model.NodeGenerators.ModelListViewColumnsNodesGenerator, a list view's columns from its class's members.
namespace DevExpress.ExpressApp.Model.NodeGenerators {
	public class ModelListViewColumnsNodesGenerator : ModelNodesGeneratorBase {
		// A column per member that is not a collection; the key is hidden (Index -1) and the default member sorts ascending.
		protected override void GenerateNodesCore(ModelNode node) {
			IModelClass modelClass = ((IModelListView)node.Parent).ModelClass;
			IMemberInfo defaultMember = modelClass.TypeInfo.DefaultMember;
			int index = 0;
			foreach(IModelMember member in modelClass.OwnMembers) {
				IMemberInfo memberInfo = member.MemberInfo;
				if(memberInfo.IsList) {
					continue;
				}
				IModelColumn column = node.AddNode<IModelColumn>(member.Name);
				column.PropertyName = member.Name;
				column.Caption = member.Caption;
				column.PropertyEditorType = node.Creator.EditorDescriptors?.FindPropertyEditorType(memberInfo);
				((ModelNode)column).Index = memberInfo.IsKey ? -1 : index++;
				if(defaultMember != null && defaultMember.Name == memberInfo.Name) {
					column.SortIndex = 0;
					column.SortOrder = ColumnSortOrder.Ascending;
				}
			}
		}
	}
}
