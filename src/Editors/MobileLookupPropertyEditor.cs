/*
 * Renders a reference property as a full-screen Lookup with search, clear and pull-to-refresh. It
 * builds a nested list view, either for the current object or empty, and keeps that list view's
 * collection source. For a persistent member type, it creates a client data source whose filter
 * combines all criteria of that collection source. The displayed member is chosen in this order:
 * the helper's persistent display member, the model's LookupProperty, then the key member.
 * MobileLookupEditorHelper switches every other lookup mode to AllItemsWithSearch.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileLookupPropertyEditor : MobileObjectPropertyEditorBase, IComplexViewItem
    {
        /// <summary>
        /// Set in CreateEditModeControlCore; UpdateFilterProperty binds criteria to this data
        /// source id.
        /// </summary>
        private string sourceId;
        private CollectionSourceBase collectionSource;
        public MobileLookupPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override string GetDisplayMember()
        {
            // A display member that is not persistent is skipped, and the LookupProperty is tried
            // next. If that is empty too, the key member's name is used, or null when there is no
            // key member.
            if (Helper.DisplayMember != null && Helper.DisplayMember.IsPersistent)
            {
                return Helper.DisplayMember.Name;
            }
            else if(!string.IsNullOrEmpty(Model.LookupProperty))
            {
                return Model.LookupProperty;
            }
            else
            {
                IMemberInfo memberInfo = MemberInfo.MemberTypeInfo.KeyMember;
                if (memberInfo != null)
                {
                    return memberInfo.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Precondition: collectionSource is set, so this only runs after
        /// CreateEditModeControlCore. The collection source is reloaded for CurrentObject. With no
        /// criteria the result is null, meaning no client filter; with two criteria, both are
        /// combined into one filter.
        /// </summary>
        private string UpdateFilterProperty()
        {
            Helper.ReloadCollectionSource(collectionSource, CurrentObject);
            if (collectionSource.Criteria.Count > 0)
            {
                CriteriaOperator filter = MobileFilterController.CombineCriteria(collectionSource.Criteria.Values.ToArray());
                return MobileFilterController.BindToCriteria(filter, sourceId, viewModelManager, collectionSource.ObjectTypeInfo.Type);
            }
            return null;
        }

        protected override Component CreateEditModeControlCore()
        {
            ListView listView;
            // Without a current object, an empty list view for the object type supplies the
            // collection source.
            if (View.CurrentObject != null)
            {
                listView = Helper.CreateListView(View.CurrentObject);
            }
            else
            {
                listView = Helper.CreateEmptyListView(ObjectTypeInfo.Type);
            }
            collectionSource = listView.CollectionSource;
            string displayMember = GetDisplayMember();

            // ValueExpression "this" makes the whole selected object the value, not one of its
            // members.
            MobileModel.Lookup lookup = new MobileModel.Lookup()
            {
                DisplayExpression = displayMember,
                ValueExpression = "this",
                FullScreen = true,
                PullRefreshEnabled = true,
                ShowClearButton = true,
                SearchEnabled = IsStringProperty(displayMember)
            };
            // A non-persistent member type gets no data source, so the lookup has no list to show.
            if (MemberInfo.MemberTypeInfo.IsPersistent)
            {
                string source = null;
                // A property collection source gets a URL computed relative to the CurrentObject
                // binding; any other source passes null.
                if (collectionSource is PropertyCollectionSource)
                {
                    string dataBindingExpr = viewModelManager.BindToModel("CurrentObject");
                    source = MobileListEditorsHelper.CalculatePropertyDataSourceUrl((PropertyCollectionSource)collectionSource, viewModelManager, dataBindingExpr);
                }
                sourceId = PropertyName.ToClientIdentifier() + "DataSource";
                MobileModel.DataSource dataSource = MobileListEditorsHelper.CreateDataSource(collectionSource, sourceId, Application, viewModelManager, source);
                // This runs after sourceId is set, so the filter binds to the data source created
                // on the line above.
                dataSource.Filter = UpdateFilterProperty();
                lookup.DataSource = viewModelManager.BindToDataSource(dataSource.Id);
            }
            return lookup;
        }

        protected override void ReadEditModeValueCore()
        {
            base.ReadEditModeValueCore();
            // Reloads the collection source against the newly read current object.
            UpdateFilterProperty();
        }

        private bool IsStringProperty(string displayProperty)
        {
            IMemberInfo memberInfo = MemberInfo.MemberTypeInfo.FindMember(displayProperty);
            if (memberInfo == null)
            {
                // An unknown or null-resolved member name disables search.
                return false;
            }
            return memberInfo.MemberType.Equals(typeof(string));
        }

        protected override ObjectEditorHelperBase CreateHelper()
        {
            // The helper is built for the member's type info, so display members and the key
            // member come from the referenced type.
            return new MobileLookupEditorHelper(Application, ObjectSpace, MemberInfo.MemberTypeInfo, Model);
        }

        public LookupEditorHelper Helper
        {
            get { return (LookupEditorHelper)helper; }
        }
    }

    public class MobileLookupEditorHelper : LookupEditorHelper
    {
        public MobileLookupEditorHelper(XafApplication application, IObjectSpace objectSpace, ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel)
            : base(application, objectSpace, lookupObjectTypeInfo, viewItemModel)
        {
            // Any configured mode other than AllItemsWithSearch is replaced by it.
            if (Model.LookupEditorMode != LookupEditorMode.AllItemsWithSearch)
            {
                EditorMode = LookupEditorMode.AllItemsWithSearch;
            }
        }
    }
}
