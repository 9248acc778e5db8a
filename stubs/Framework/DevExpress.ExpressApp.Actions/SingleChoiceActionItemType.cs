// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceActionItemType, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public enum SingleChoiceActionItemType {
		ItemIsMode,
		ItemIsOperation,
	}
}
