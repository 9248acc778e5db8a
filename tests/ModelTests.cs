/*
 * Sets up the unsecured test application and checks the model built from the business classes: a
 * list and a detail view per class, the mobile row layout of the contact list, a mobile display
 * format on a date member, and the unsorted non-persistent default column. It also shows that a
 * MobileVisible value set on a view belongs to the current master store and is gone once that
 * store is removed.
 */
using System.Linq;
using DevExpress.Data;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Model;
using Xunit;

namespace Mobile.Tests {
    public class ModelTests {
        [Fact]
        public void ModelIsGeneratedFromBusinessClassesAndTheMobileModule() {
            TestApplication application = new TestApplication();
            application.Setup();
            IModelApplication model = application.Model;
            foreach (string className in new[] { "Department", "Contact" }) {
                Assert.IsAssignableFrom<IModelListView>(model.Views[className + "_ListView"]);
                Assert.IsAssignableFrom<IModelDetailView>(model.Views[className + "_DetailView"]);
            }
            IModelListView contacts = (IModelListView)model.Views["Contact_ListView"];
            // The row layout holds exactly one item; it must be the first visible column, shown
            // without a caption at 14px.
            IModelLayoutViewItem rowItem = (IModelLayoutViewItem)((IModelListViewMobile)contacts).RowLayout.Single();
            Assert.Equal(contacts.Columns.GetVisibleColumns()[0].PropertyName, rowItem.Id);
            Assert.False(rowItem.ShowCaption);
            Assert.Equal("14px", ((IModelLayoutElementStyle)rowItem).FontSize);
            IModelMember birthday = model.BOModel.GetClass(typeof(Contact)).OwnMembers.Single(m => m.Name == "Birthday");
            Assert.Equal("shortDate", ((IModelMemberMobile)birthday).DisplayFormatMobile);
            // FullName is the default member (sorted by the columns generator) but not persistent.
            IModelColumn fullName = contacts.Columns["FullName"];
            // A SortIndex of -1 together with SortOrder None means the column carries no sorting.
            Assert.Equal(-1, fullName.SortIndex);
            Assert.Equal(ColumnSortOrder.None, fullName.SortOrder);
            IModelViewMobile mobileView = (IModelViewMobile)contacts;
            // The contact list starts hidden on mobile; a value set on it reads back at once from
            // the current master store.
            Assert.False(mobileView.MobileVisible);
            mobileView.MobileVisible = true;
            Assert.True(mobileView.MobileVisible);
            // The model is shared with multiple masters: the value was this request's own.
            MobileModelMultipleMasterStore.RemoveMasterStore();
            // With this request's store removed, the view falls back to hidden.
            Assert.False(mobileView.MobileVisible);
        }
    }
}
