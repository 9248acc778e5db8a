// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ApplicationModelManager, generates the application model from the types info and the modules.
namespace DevExpress.ExpressApp.Model.Core {
	public class ApplicationModelManager : IUnchangeableModelProvider {
		ModelApplicationBase model;
		// Custom members are not declared in model differences here, so there is nothing to collect either way.
		public bool NeedCollectCustomMembersFromModel { get; set; }
		ModelApplicationBase IUnchangeableModelProvider.GetUnchangeableModel() {
			return model;
		}
		internal IModelApplication Model {
			get { return (IModelApplication)model; }
		}
		// Generates the model; the differences store (if any) is applied to what was generated.
		internal void Load(string title, IList<ModuleBase> modules, IEnumerable<Type> boModelTypes, EditorDescriptorsFactory editorDescriptors, ModelDifferenceStore differences) {
			{
				ModelInterfaceExtenders extenders = new ModelInterfaceExtenders();
				ModelNodesGeneratorUpdaters updaters = new ModelNodesGeneratorUpdaters();
				foreach(ModuleBase module in modules) {
					module.ExtendModelInterfaces(extenders);
					module.AddGeneratorUpdaters(updaters);
				}
				IEnumerable<Type> logicClasses = modules.SelectMany(m => m.RegularTypes).Concat(typeof(ModelNode).Assembly.GetTypes());
				ModelApplicationCreator creator = new ModelApplicationCreator(extenders, updaters, logicClasses, editorDescriptors);
				ModelApplicationBase root = (ModelApplicationBase)creator.CreateNode(typeof(IModelApplication), typeof(ModelApplicationBase));
				creator.Generate(() => Generate(root, title, boModelTypes.Distinct().ToList(), editorDescriptors));
				if(differences != null) {
					creator.Generate(() => { differences.Load(root); return root; });
				}
				model = root;
			}
		}
		static ModelNode Generate(ModelApplicationBase root, string title, IList<Type> boModelTypes, EditorDescriptorsFactory editorDescriptors) {
			IModelApplication application = (IModelApplication)root;
			application.Title = title;
			application.Logo = "ExpressAppLogo";
			root.AddNode<IModelOptions>("Options");
			root.AddNode<IModelActions>("Actions");
			IModelBOModel boModel = root.AddNode<IModelBOModel>("BOModel");
			foreach(Type type in boModelTypes) {
				ITypeInfo typeInfo = XafTypesInfo.Instance.FindTypeInfo(type);
				IModelClass modelClass = boModel.AddNode<IModelClass>(type.FullName);
				((ModelNode)modelClass).SetValue("TypeInfo", typeInfo);
				DisplayNameAttribute displayName = typeInfo.FindAttribute<DisplayNameAttribute>();
				modelClass.Caption = displayName != null ? displayName.DisplayName : SplitName(typeInfo.Name);
				// Without a default member the caption format is empty (a window caption then falls back to the view's).
				modelClass.ObjectCaptionFormat = typeInfo.DefaultMember != null ? "{0:" + typeInfo.DefaultMember.Name + "}" : "";
				IModelList<IModelMember> members = ((ModelNode)modelClass).AddNode<IModelList<IModelMember>>("OwnMembers");
				foreach(IMemberInfo memberInfo in typeInfo.Members.Where(m => m.IsVisible)) {
					IModelMember member = ((ModelNode)members).AddNode<IModelMember>(memberInfo.Name);
					((ModelNode)member).SetValue("MemberInfo", memberInfo);
					((ModelNode)member).SetValue("Name", memberInfo.Name);
					member.Caption = memberInfo.DisplayName;
				}
			}
			IModelRegisteredPropertyEditors propertyEditors = root.AddNode<IModelViewItemsApplication>("ViewItems").PropertyEditors;
			foreach(Type memberType in editorDescriptors.PropertyEditorMemberTypes) {
				((ModelNode)propertyEditors).AddNode<IModelRegisteredPropertyEditor>(memberType.FullName).PropertyEditorType = editorDescriptors.FindPropertyEditorType(memberType);
			}
			IModelViews views = root.AddNode<IModelViews>("Views");
			foreach(IModelClass modelClass in boModel) {
				AddListView((ModelNode)views, modelClass.TypeInfo.Name + "_ListView", modelClass);
				AddDetailView((ModelNode)views, modelClass, editorDescriptors);
				foreach(IModelMember member in modelClass.OwnMembers.Where(m => m.MemberInfo.IsList)) {
					IModelClass elementClass = boModel.GetClass(member.MemberInfo.ListElementTypeInfo.Type);
					if(elementClass != null) {
						AddListView((ModelNode)views, modelClass.TypeInfo.Name + "_" + member.Name + "_ListView", elementClass).DataAccessMode = ModelViewsNodesGenerator.NestedListViewDefaultDataAccessMode;
					}
				}
			}
			IModelRootNavigationItems navigation = root.AddNode<IModelRootNavigationItems>("NavigationItems");
			foreach(IModelClass modelClass in boModel.Where(c => c.TypeInfo.FindAttribute<NavigationItemAttribute>() != null)) {
				// Every class goes into the default group here, whatever group its NavigationItem
				// attribute names, whereas the framework places the item in the group the
				// attribute names.
				IModelNavigationItem group = navigation.Items[NavigationItemAttribute.DefaultGroupName] ?? ((ModelNode)navigation.Items).AddNode<IModelNavigationItem>(NavigationItemAttribute.DefaultGroupName);
				group.Caption = group.Id;
				IModelNavigationItem item = ((ModelNode)group.Items).AddNode<IModelNavigationItem>(modelClass.DefaultListView.Id);
				item.View = modelClass.DefaultListView;
				item.Caption = modelClass.Caption;
				if(navigation.StartupNavigationItem == null) {
					navigation.StartupNavigationItem = item;
				}
			}
			return root;
		}
		static IModelListView AddListView(ModelNode views, string id, IModelClass modelClass) {
			IModelListView listView = views.AddNode<IModelListView>(id);
			listView.ModelClass = modelClass;
			listView.Caption = modelClass.Caption;
			((ModelNode)listView).AddNode<IModelColumns>("Columns");
			return listView;
		}
		// An item per visible member but the key, laid out one under another in the "Main" group.
		static void AddDetailView(ModelNode views, IModelClass modelClass, EditorDescriptorsFactory editorDescriptors) {
			IModelDetailView detailView = views.AddNode<IModelDetailView>(modelClass.TypeInfo.Name + "_DetailView");
			detailView.ModelClass = modelClass;
			detailView.Caption = modelClass.Caption;
			ModelNode items = ((ModelNode)detailView).AddNode(typeof(IModelViewItems), "Items");
			// The framework generates a detail view's layout into nested groups and puts
			// collections in tabs, while this stub puts every item except the key, collections
			// included, directly in the one Main group.
			ModelNode group = ((ModelNode)detailView).AddNode(typeof(IModelViewLayout), "Layout").AddNode(typeof(IModelLayoutGroup), "Main");
			foreach(IModelMember member in modelClass.OwnMembers.Where(m => !m.MemberInfo.IsKey)) {
				IModelPropertyEditor item = items.AddNode<IModelPropertyEditor>(member.Name);
				item.PropertyName = member.Name;
				item.Caption = member.Caption;
				item.PropertyEditorType = editorDescriptors.FindPropertyEditorType(member.MemberInfo);
				group.AddNode<IModelLayoutViewItem>(member.Name);
			}
		}
		static string SplitName(string name) {
			return System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
		}
	}
}
