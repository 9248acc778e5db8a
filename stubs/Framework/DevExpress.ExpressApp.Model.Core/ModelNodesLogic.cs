// Stand-in for the application framework: the calculated members of the framework's own model interfaces (references between nodes found by id).
namespace DevExpress.ExpressApp.Model.Core {
	[DomainLogic(typeof(IModelBOModel)), DomainLogic(typeof(IModelClass)), DomainLogic(typeof(IModelColumns)), DomainLogic(typeof(IModelColumn))]
	[DomainLogic(typeof(IModelMemberViewItem)), DomainLogic(typeof(IModelListView)), DomainLogic(typeof(IModelLayoutViewItem))]
	internal static class ModelNodesLogic {
		public static IModelClass GetClass(IModelBOModel boModel, Type type) {
			return type == null ? null : (IModelClass)((ModelNode)boModel).GetNode(type.FullName);
		}
		public static IModelListView Get_DefaultListView(IModelClass modelClass) {
			return modelClass.Application.Views[modelClass.TypeInfo.Name + "_ListView"] as IModelListView;
		}
		public static IModelDetailView Get_DefaultDetailView(IModelClass modelClass) {
			return modelClass.Application.Views[modelClass.TypeInfo.Name + "_DetailView"] as IModelDetailView;
		}
		public static IList<IModelColumn> GetVisibleColumns(IModelColumns columns) {
			return columns.Where(c => ((ModelNode)c).Index >= 0).OrderBy(c => ((ModelNode)c).Index).ToList();
		}
		public static string Get_FieldName(IModelColumn column) {
			return column.PropertyName;
		}
		public static IModelMember Get_ModelMember(IModelMemberViewItem item) {
			IModelClass modelClass = FindParent<IModelObjectView>((ModelNode)item)?.ModelClass;
			// Only the class's own members are searched, so a property declared on a base class
			// gives a null ModelMember here, whereas the framework also finds inherited members.
			return modelClass?.OwnMembers.FirstOrDefault(m => m.Name == item.PropertyName);
		}
		// A collection shows its nested list view, a reference the referenced class's detail view.
		public static IModelView Get_View(IModelMemberViewItem item) {
			IModelMember member = item.ModelMember;
			if(member == null) {
				return null;
			}
			if(member.MemberInfo.IsList) {
				return item.Application.Views[member.MemberInfo.Owner.Name + "_" + member.Name + "_ListView"];
			}
			return item.Application.BOModel.GetClass(member.MemberInfo.MemberType)?.DefaultDetailView;
		}
		public static IModelDetailView Get_DetailView(IModelListView listView) {
			return listView.ModelClass?.DefaultDetailView;
		}
		public static CollectionSourceDataAccessMode Get_DataAccessMode(IModelListView listView) {
			return listView.Application.Options.GetValue<CollectionSourceDataAccessMode>("DataAccessMode");
		}
		// The item of the enclosing view with the layout item's id: a detail view's item or a list view's column.
		public static IModelViewItem Get_ViewItem(IModelLayoutViewItem layoutItem) {
			ModelNode node = (ModelNode)layoutItem;
			IModelCompositeView compositeView = FindParent<IModelCompositeView>(node);
			if(compositeView != null) {
				return compositeView.Items[node.Id];
			}
			return FindParent<IModelListView>(node)?.Columns[node.Id];
		}
		static T FindParent<T>(ModelNode node) where T : class {
			for(ModelNode parent = node.Parent; parent != null; parent = parent.Parent) {
				if(parent is T result) {
					return result;
				}
			}
			return null;
		}
	}
}
