/*
 * Clears sorting on generated list view columns bound to non-persistent members and leaves all
 * other columns as generated.
 */
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.NodeGenerators;
namespace DevExpress.ExpressApp.Mobile.Editors {
    class MobileModelListViewNodesGeneratorUpdater : ModelNodesGeneratorUpdater<ModelListViewColumnsNodesGenerator> {
        public override void UpdateNode(ModelNode node) {
            UpdateNode(node as IModelColumns);
        }
        public void UpdateNode(IModelColumns columns) {
            if (columns != null) {
                foreach (IModelColumn modelColumn in columns) {
                    // Columns without a model member or member info are skipped, and both the sort
                    // index and the sort order are reset together, so no such column keeps a sort
                    // position.
                    if (modelColumn.ModelMember != null && modelColumn.ModelMember.MemberInfo != null && !modelColumn.ModelMember.MemberInfo.IsPersistent) {
                        modelColumn.SortIndex = -1;
                        modelColumn.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    }
                }
            }
        }
    }
}
