/*
 * Renders the group header for a mobile list view by wrapping one property editor bound to the
 * grouping column. The grouping column is the first list view column whose GroupIndex is 0.
 * Setup(objectSpace, application) asks the application's editor factory for a detail view editor
 * for that column and switches it to the ListGroupItem binding mode. Calculated fields, view model
 * setup and control creation are all delegated to that inner editor. Localization requests raised
 * by the inner editor are re-raised from this item's own event.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class ListGroupViewItem : ViewItem, ICalculatedFieldsProvider, IViewModelAware, IComplexViewItem, ISupportLocalizationCustomization {
        public ListGroupViewItem(IModelListView model, Type objectType)
            : base(objectType, "ListGroupViewItem") {
            this.model = model;
        }
        IModelListView model;
        /// <summary>
        /// Returns null, not an empty list, while no group editor exists, which is the case when
        /// Setup found no group column or has not run yet.
        /// </summary>
        public List<CalculatedField> GetCalculatedFields() {
            if (groupComponentPropertyEditor == null) {
                return null;
            }
            return groupComponentPropertyEditor.GetCalculatedFields();
        }

        /// <summary>
        /// Requires Setup to have created the group editor first; with no GroupIndex 0 column the
        /// field stays null and this dereferences it.
        /// </summary>
        protected override object CreateControlCore() {
            groupComponentPropertyEditor.CreateControl();
            Component component = groupComponentPropertyEditor.Control as Component;
            if (component != null) {
                // The Style dictionary may have been replaced with null, so it is recreated before
                // the header is forced to bold text.
                if (component.Style == null)
                    component.Style = new Dictionary<string, string>();

                component.Style["fontWeight"] = "bold";
            }
            return groupComponentPropertyEditor.Control;
        }

        MobilePropertyEditor groupComponentPropertyEditor;

        public void Setup(ViewModelManager viewModel) {
            (groupComponentPropertyEditor as IViewModelAware)?.Setup(viewModel);
        }

        public void Setup(IObjectSpace objectSpace, XafApplication application) {
            if (GroupColumn != null) {
                // The factory result is cast directly, so the editor it builds for this column
                // must derive from MobilePropertyEditor.
                groupComponentPropertyEditor = (MobilePropertyEditor)application.EditorFactory.CreateDetailViewEditor(false, GroupColumn, ObjectType, application, objectSpace);
                if (groupComponentPropertyEditor is ISupportLocalizationCustomization) {
                    ((ISupportLocalizationCustomization)groupComponentPropertyEditor).CustomizeLocalizedValue += ListGroupViewItem_CustomizeLocalization;
                }
                groupComponentPropertyEditor.BindingMode = MobilePropertyEditorBindingMode.ListGroupItem;
            }
        }

        private void ListGroupViewItem_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }

        protected internal MobilePropertyEditor GroupComponentPropertyEditor {
            get { return groupComponentPropertyEditor; }
        }
        /// <summary>
        /// Recomputed on every access by scanning the model's columns; only GroupIndex 0 counts,
        /// and the result is null when no column has it.
        /// </summary>
        public IModelColumn GroupColumn {
            get {
                return model.Columns
                    .Where((IModelColumn col) => { return col.GroupIndex == 0; })
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Null whenever GroupColumn is null, so callers can treat null as "no grouping".
        /// </summary>
        public string GroupBy {
            get {
                return GroupColumn?.FieldName;
            }
        }

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;

        /// <summary>
        /// Handlers receive the inner editor's own args object, so a LocalizedValue they assign is
        /// what the inner editor then uses.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }
    }
}
