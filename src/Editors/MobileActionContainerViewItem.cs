/*
 * Mobile action container view item that hands its action list and container id to an inner
 * ComponentActionContainer. The constructor makes sure the model has an action container node,
 * creating one under the item's Id if there is none. Setup stores a ViewModelManager, and
 * CreateControlCore later passes that stored manager to the container, so Setup has to run before
 * controls are built.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Actions;
using System.Collections.ObjectModel;
using DevExpress.ExpressApp.Mobile.Templates;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class MobileActionContainerViewItem : ActionContainerViewItem, IViewModelAware {
        ComponentActionContainer container;
        ViewModelManager viewModel;
        public MobileActionContainerViewItem(IModelActionContainerViewItem model, Type objectType)
            : base(model, objectType) {
            if (model.ActionContainer == null) {
                // The node is added first so that model.ActionContainer is not null when the next
                // line reads its Id.
                model.ActionContainer = ((IModelNode)model).AddNode<IModelActionContainer>(model.Id);
            }
            container = new ComponentActionContainer(model.ActionContainer.Id);
        }
        public override ReadOnlyCollection<ActionBase> Actions {
            get { return container.Actions; }
        }
        public override void BeginUpdate() {
        }
        public override string ContainerId {
            get { return container.ContainerId; }
            set { container.ContainerId = value; }
        }
        public override void EndUpdate() {
        }
        public override void Register(ActionBase action) {
            // Each action goes to both the base and the inner container, and Actions returns only
            // the inner container's list.
            base.Register(action);
            container.Register(action);
        }
        protected override object CreateControlCore() {
            return container.CreateControls(this.viewModel);
        }
        public void Setup(ViewModelManager viewModel) {
            this.viewModel = viewModel;
        }
        /// <summary>
        /// Hides the base Control with a dictionary cast, which throws if base.Control holds a
        /// non-null value of another type.
        /// </summary>
        public new Dictionary<string, object> Control {
            get {
                return (Dictionary<string, object>)base.Control;
            }
        }
    }
}
