using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Xpo;
using Xunit;

namespace Mobile.Tests {
    public class ObjectSpaceTests {
        class KeyLookup : GlobalModelManager {
            public static object Find(IObjectSpace objectSpace, Type type, string key) {
                return GetObjectByKey(objectSpace, XafTypesInfo.Instance.FindTypeInfo(type), new Dictionary<string, object> { { "Oid", key } });
            }
        }

        abstract class LookupKeyFinder : MobileObjectPropertyEditorBase {
            LookupKeyFinder() : base(null, null) { }
            public static object Find(IObjectSpace objectSpace, Type type, object key) { return FindObjectByKey(objectSpace, type, key); }
        }

        [Fact]
        public void GetObjectByKeyFindsCommittedObjectByTheClientsKey() {
            XPObjectSpaceProvider provider = new XPObjectSpaceProvider("ObjectSpaceTests.Key");
            IObjectSpace objectSpace = provider.CreateObjectSpace();
            Contact contact = objectSpace.CreateObject<Contact>();
            Assert.Null(KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            objectSpace.CommitChanges();
            Assert.Same(contact, KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            Assert.Null(KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), Guid.NewGuid().ToString()));
            // The lookup editors' key search: the text key converted, else a key criteria; a malformed key finds nothing.
            Assert.Same(contact, LookupKeyFinder.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            Assert.Null(LookupKeyFinder.Find(provider.CreateObjectSpace(), typeof(Contact), "not a key"));
        }

        [Fact]
        public void ChangesReachOtherObjectSpacesOnlyWhenCommitted() {
            XPObjectSpaceProvider provider = new XPObjectSpaceProvider("ObjectSpaceTests.Commit");
            IObjectSpace objectSpace = provider.CreateObjectSpace();
            int committed = 0;
            objectSpace.Committed += (s, e) => committed++;
            Department sales = objectSpace.CreateObject<Department>(), support = objectSpace.CreateObject<Department>();
            Contact contact = objectSpace.CreateObject<Contact>();
            contact.Name = "Ann";
            contact.Department = sales;
            Assert.True(objectSpace.IsNewObject(contact) && objectSpace.IsModified);
            Assert.Empty(provider.CreateObjectSpace().GetObjects(typeof(Contact)));
            objectSpace.CommitChanges();
            Assert.False(objectSpace.IsNewObject(contact) || objectSpace.IsModified);
            Assert.Equal(new[] { contact }, sales.Contacts);
            Assert.Equal(1, committed);

            IObjectSpace editSpace = provider.CreateObjectSpace();
            Contact edited = (Contact)editSpace.FindObject(typeof(Contact), CriteriaOperator.Parse("[Department.Oid] = ? And StartsWith([Name], 'A')", sales.Oid));
            edited.Name = "Bob";
            Assert.True(editSpace.IsModified);
            editSpace.Rollback();
            Assert.Equal("Ann", contact.Name);
            Assert.False(editSpace.IsModified);
            edited.Department = (Department)editSpace.GetObject(support);
            editSpace.CommitChanges();
            Assert.Empty(sales.Contacts);
            Assert.Equal(new[] { contact }, support.Contacts);

            IObjectSpace deleteSpace = provider.CreateObjectSpace();
            deleteSpace.Delete(deleteSpace.GetObject(contact));
            Assert.Single(provider.CreateObjectSpace().GetObjects(typeof(Contact)));
            deleteSpace.CommitChanges();
            Assert.Empty(provider.CreateObjectSpace().GetObjects(typeof(Contact)));
            Assert.Empty(support.Contacts);
        }
    }
}
