// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.LinkUnlinkController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class LinkUnlinkController : ViewController {
		public bool AutoCommit { get; set; }
		protected virtual ListView CreateLinkViewCore() { throw new NotImplementedException(); }
		protected LookupEditorHelper LookUpEditorHelper { get; set; }
		protected object MasterObject { get; set; }
		protected Type MasterObjectType { get; set; }
		protected void SetLookupMode(LookupEditPropertyCollectionSource collectionSource) { }
		public PopupWindowShowAction LinkAction { get; set; }
		public LinkUnlinkController() { }
	}
}
