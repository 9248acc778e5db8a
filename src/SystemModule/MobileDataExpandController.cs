/*
 * Collects the persistent reference paths a view displays and adds them to the client's expand
 * lists. List views use the listViewDataSource data source; detail views use the CurrentObjectEdit
 * parameter. Once view controls exist, the group column and every property editor with a created
 * control go through CalculateExpand and AddToExpand.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo;
using Newtonsoft.Json.Linq;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.DC.Xpo;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Templates;
namespace DevExpress.ExpressApp.Mobile.SystemModule
{
    public class MobileDataExpandController : ViewController
    {
        public MobileDataExpandController()
        {
        }
        private void AssignExpand(IEnumerable<ViewItem> items)
        {
            foreach (var viewItem in items)
            {
                var propertyEditor = viewItem as PropertyEditor;
                // Items that are not property editors are skipped, as are editors whose control
                // was never created.
                if (propertyEditor == null || propertyEditor.Control == null)
                    continue;
                AddToExpand(propertyEditor.MemberInfo);
            }
        }
        protected override void OnViewControlsCreated()
        {
            base.OnViewControlsCreated();
            if (View is ListView)
            {

                MobileListEditor listViewEditor = ((ListView)View).Editor as MobileListEditor;
                if (listViewEditor != null)
                {
                    if (listViewEditor.GroupItem.GroupColumn != null)
                    {
                        AddToExpand(listViewEditor.GroupItem.GroupColumn.ModelMember.MemberInfo);
                    }
                    AssignExpand(listViewEditor.RowItem.Items);
                }
            }
            if (View is DetailView)
            {
                AssignExpand((View as DetailView).Items);
            }
        }
        /// <summary>
        /// Scalar members give an empty path and add nothing. A view that is neither a list view
        /// nor a detail view throws NotSupportedException, but only when a non-empty path is found.
        /// A path that is already present is not added again.
        /// </summary>
        public void AddToExpand(IMemberInfo memberInfo)
        {
            string propertyName = CalculateExpand(memberInfo);
            if (!string.IsNullOrEmpty(propertyName))
            {
                var viewModelManager = ((MobileWindow)Frame).ViewModelManager;
                List<string> expand;
                if (View is ListView)
                {
                    DataSource dataSource = viewModelManager.DataSources["listViewDataSource"];
                    expand = dataSource.Expand;
                }
                else if (View is DetailView)
                {
                    // The cast assumes CurrentObjectEdit was registered as a Parameter, as
                    // MobileCurrentObjectParameterController does for detail views.
                    Parameter parameter = (Parameter)viewModelManager.Properties["CurrentObjectEdit"];
                    expand = parameter.Expand;
                }
                else
                    throw new NotSupportedException();
                if (expand.Find(f => f == propertyName) == null)
                {
                    expand.Add(propertyName);
                }
            }
        }
        /// <summary>
        /// Keeps each path segment that is itself persistent and whose type is persistent, joined
        /// with slashes. For a member path Customer.Address.City, where Customer and Address are
        /// persistent references and City is a string, the result is Customer/Address. A plain
        /// string member yields an empty string.
        /// </summary>
        protected internal static string CalculateExpand(IMemberInfo memberInfo)
        {
            string result = "";
            IList<IMemberInfo> memberInfoPath = memberInfo.GetPath();
            foreach (IMemberInfo currentMemberInfo in memberInfoPath)
            {
                if (currentMemberInfo.IsPersistent && currentMemberInfo.MemberTypeInfo.IsPersistent)
                {
                    result += '/' + currentMemberInfo.Name;
                }
            }
            return result.TrimStart('/');
        }
    }
}
