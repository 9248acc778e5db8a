/*
 * Keeps a mobile list view's collection-source criteria in step with the client-side view model
 * and its OData data source. When controls are created, and again whenever the criteria collection
 * changes, the criteria are saved as strings in a "Criteria" view-model property, AND-combined,
 * turned into a JavaScript filter and bound to the "listViewDataSource" data source. When a view
 * model is restored, the saved strings are parsed back onto the collection source under their
 * original keys. The change subscription lasts from activation to deactivation. The restore
 * subscription is added when controls are created and removed on deactivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.SystemModule;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileFilterController : ViewController<ListView> {
		/// <summary>
		/// Reads the key-to-string dictionary written by CreateCriteriaProperty and parses each
		/// entry back onto the collection source under the same key. If the restored values hold no
		/// "Criteria" entry, the current criteria are left untouched.
		/// </summary>
		private void ViewModelManager_ViewModelRestored(object sender, EventArgs e) {
			IDictionary<string, object> criteria = ((ViewModelManager)sender).Values.TryGetValue<IDictionary<string, object>>("Criteria");
			if(criteria != null) {
				foreach(string key in criteria.Keys) {
					View.CollectionSource.Criteria[key] = ObjectSpace.ParseCriteria((string)criteria[key]);
				}
			}
		}
		private void Criteria_Changed(object sender, EventArgs e) {
			ApplyCriteriaToListEditor();
		}
		/// <summary>
		/// Registers the "Criteria" property on every call and overwrites it with a snapshot of
		/// every criteria key. A null criterion is stored as an empty string, so the key still
		/// survives the round trip.
		/// </summary>
		private static void CreateCriteriaProperty(ViewModelManager viewModel, CollectionSourceBase collectionSource) {
			ModelProperty checkedProperty = viewModel.RegisterProperty("Criteria");
			Dictionary<string, string> criteria = new Dictionary<string, string>();
			foreach(string key in collectionSource.Criteria.Keys) {
				CriteriaOperator currentCriteria = collectionSource.Criteria[key];
				criteria.Add(key, !ReferenceEquals(currentCriteria, null) ? currentCriteria.ToString() : "");
			}
			viewModel.UpdatePropertyValue(checkedProperty.Name, criteria);
		}
		/// <summary>
		/// Does nothing until the frame has a template. After that it saves the snapshot first, so
		/// a later restore can rebuild the same criteria. It then registers a global OData store
		/// for the list's object type and sets that store's filter to the binding returned by
		/// BindToCriteria.
		/// </summary>
		private void ApplyCriteriaToListEditor() {
			CollectionSourceBase collectionSource = View.CollectionSource;
			if(Frame.Template != null) {
				ViewModelManager viewModel = ((MobileWindowTemplate)Frame.Template).ViewModelManager;
				CreateCriteriaProperty(viewModel, collectionSource);
				// Example: criteria {A, null} combine to just A, and {A, B} combine to And(A, B).
				CriteriaOperator criteria = CombineCriteria(collectionSource.Criteria.Values.ToArray());
				string sourceId = "listViewDataSource";
				DataStore dataStore = ((MobileApplication)Application).DataStoreManager.CreateGlobalODataStore(collectionSource.ObjectTypeInfo);
				DataSource dataSource = viewModel.RegisterDataSource("listViewDataSource", dataStore);
				dataSource.Filter = BindToCriteria(criteria, sourceId, viewModel, View.ObjectTypeInfo.Type);
			}
		}
		/// <summary>
		/// Converts the criteria to a JavaScript array, serializes it to JSON and stores the text
		/// in "&lt;sourceId&gt;FilterString". It then gives "&lt;sourceId&gt;Filter" a getter that
		/// evals that text, so the client reads an array rather than a string. For sourceId
		/// "listViewDataSource" this registers "listViewDataSourceFilter" and
		/// "listViewDataSourceFilterString" and returns the binding to the first.
		/// </summary>
		public static string BindToCriteria(CriteriaOperator criteriaOperator, string sourceId, ViewModelManager viewModelManager, Type objectType) {
			ModelProperty filterProperty = viewModelManager.RegisterProperty(sourceId + "Filter");
			string filterString = JsonSerializationHelper.Serialize(ODataCriteriaVisitor.ConvertToJSArray(criteriaOperator, objectType, false), null);
			ModelProperty filterStringProperty = viewModelManager.RegisterProperty(sourceId + "FilterString");
			filterProperty.Getter = string.Format("return eval({0})", viewModelManager.BindToModel(filterStringProperty.Name, filterString));
			return viewModelManager.BindToModel(filterProperty.Name);
		}
		/// <summary>
		/// Null entries are skipped. If any entry equals EmptyCollectionCriteria, it is returned at
		/// once, so the list stays empty whatever the other criteria are. With no remaining entries
		/// the result is null, with one it is that entry unwrapped, and with more it is an And
		/// group.
		/// </summary>
		public static CriteriaOperator CombineCriteria(params CriteriaOperator[] criteriaOperators) {
			CriteriaOperator result = null;
			List<CriteriaOperator> criteriaOperatorsList = new List<CriteriaOperator>();
			foreach(CriteriaOperator criteria in criteriaOperators) {
				if(!ReferenceEquals(null, criteria)) {
					if(criteria.Equals(CollectionSourceBase.EmptyCollectionCriteria)) {
						return CollectionSourceBase.EmptyCollectionCriteria;
					}
					criteriaOperatorsList.Add(criteria);
				}
			}
			if(criteriaOperatorsList.Count == 1) {
				result = criteriaOperatorsList[0];
			}
			else if(criteriaOperatorsList.Count > 0) {
#pragma warning disable 618
				result = new GroupOperator(GroupOperatorType.And, criteriaOperatorsList);
#pragma warning restore 618
			}
			return result;
		}
		/// <summary>
		/// The criteria are pushed to the client as soon as controls exist, because a change event
		/// may never fire for the initial criteria.
		/// </summary>
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
			viewModelManager.ViewModelRestored += ViewModelManager_ViewModelRestored;
			ApplyCriteriaToListEditor();
			// In lookup windows the full-text filter action is set to hide behind a button by
			// default.
			if(Frame.Context == TemplateContext.LookupWindow) {
				var filterViewController = Frame.GetController<FilterController>();
				if(filterViewController != null) {
					ModelProperty prop = ActionComponentFactory.GetHideBehindButtonVisibilityProperty(viewModelManager, filterViewController.FullTextFilterAction);
					prop.DefaultValue = true;
				}
			}
		}
		protected override void OnActivated() {
			base.OnActivated();
			View.CollectionSource.Criteria.Changed += Criteria_Changed;
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			View.CollectionSource.Criteria.Changed -= Criteria_Changed;
			// The restore handler is removed only when a template exists. The change handler is
			// always removed.
			if(Frame.Template != null) {
				ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
				viewModelManager.ViewModelRestored -= ViewModelManager_ViewModelRestored;
			}
		}
	}
}
