/*
 * Builds the default row layout of a list view: the node's parent is taken as the list view, and
 * one layout item named after the first visible column's property is added with its caption
 * hidden.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public class ModelListViewRowLayoutNodesGenerator : ModelNodesGeneratorBase {
        protected override void GenerateNodesCore(ModelNode node) {
            IModelListView modelListView = (IModelListView)node.Parent;
            string modelListViewFirstVisibleMemberName = null;
            IList<IModelColumn> modelListCols = modelListView.Columns.GetVisibleColumns();
            if (modelListCols.Count > 0) {
                modelListViewFirstVisibleMemberName = modelListCols[0].PropertyName;
            }
            // No item is added when there are no visible columns or the first one has an empty
            // property name, so the layout stays empty.
            if (!string.IsNullOrEmpty(modelListViewFirstVisibleMemberName)) {
                IModelLayoutViewItem viewItem = node.AddNode<IModelLayoutViewItem>(modelListViewFirstVisibleMemberName);
                viewItem.ShowCaption = false;
            }
        }
    }
}
