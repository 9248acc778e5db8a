/*
 * A model node that lists the layout elements of a list view row;
 * ModelListViewRowLayoutNodesGenerator builds its default child nodes.
 */
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    [ModelNodesGenerator(typeof(ModelListViewRowLayoutNodesGenerator))]
    public interface IModelListViewRowLayout : IModelNode, IModelList<IModelViewLayoutElement> {
    }
}
