// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.LinkUnlinkController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// In a nested list view (a master object's collection): Link shows a list of the collection's class and adds the
	// objects chosen there; Unlink removes the selected objects from the collection. Both commit when AutoCommit.
	public class LinkUnlinkController : ViewController {
		public LinkUnlinkController() {
			TargetViewType = ViewType.ListView;
			LinkAction = new PopupWindowShowAction(this, "Link", "Link") { Caption = "Link", ImageName = "MenuBar_Link" };
			LinkAction.CustomizePopupWindowParams += (s, e) => e.View = CreateLinkViewCore();
			LinkAction.Execute += LinkAction_Execute;
			UnlinkAction = new SimpleAction(this, "Unlink", "Link") { Caption = "Unlink", ImageName = "MenuBar_Unlink" };
			UnlinkAction.Execute += UnlinkAction_Execute;
		}
		internal override bool IsTargetView(View view) {
			CollectionSourceBase collectionSource = (view as ListView)?.CollectionSource;
			return base.IsTargetView(view) && collectionSource is PropertyCollectionSource && !(collectionSource is LookupEditPropertyCollectionSource);
		}
		PropertyCollectionSource CollectionSource { get { return (PropertyCollectionSource)((ListView)View).CollectionSource; } }
		IList MasterCollection { get { return MasterObject == null ? null : CollectionSource.MemberInfo.GetValue(MasterObject) as IList; } }
		public bool AutoCommit { get; set; }
		public PopupWindowShowAction LinkAction { get; }
		public SimpleAction UnlinkAction { get; }
		// The list of objects to link: the class's list view, in its own object space, of a lookup source over the
		// collection member without a master (so all objects of the class).
		protected virtual ListView CreateLinkViewCore() {
			Type objectType = View.ObjectTypeInfo.Type;
			IModelListView model = (IModelListView)Application.FindModelView(Application.FindListViewId(objectType));
			LookupEditPropertyCollectionSource collectionSource = new LookupEditPropertyCollectionSource(Application.CreateObjectSpace(objectType),
				MasterObjectType, null, CollectionSource.MemberInfo, DataSourcePropertyIsNullMode.CustomCriteria, null);
			return Application.CreateListView(model, collectionSource, false);
		}
		// This stand-in's link list is the class's own list view, made without a lookup editor helper.
		protected LookupEditorHelper LookUpEditorHelper { get { return null; } }
		protected object MasterObject { get { return CollectionSource.MasterObject; } }
		protected Type MasterObjectType { get { return CollectionSource.MasterObjectType; } }
		protected void SetLookupMode(LookupEditPropertyCollectionSource collectionSource) { }
		void LinkAction_Execute(object sender, PopupWindowShowActionExecuteEventArgs e) {
			IList chosen = ((ListView)e.PopupWindowView).Editor?.GetSelectedObjects();
			foreach(object obj in chosen ?? new object[0]) {
				object own = ObjectSpace.GetObject(obj);
				if(MasterCollection != null && !MasterCollection.Contains(own)) {
					MasterCollection.Add(own);
				}
			}
			Commit();
		}
		void UnlinkAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
			foreach(object obj in e.SelectedObjects.Cast<object>().ToList()) {
				MasterCollection?.Remove(obj);
			}
			Commit();
		}
		void Commit() {
			if(AutoCommit) {
				ObjectSpace.CommitChanges();
			}
		}
	}
}
