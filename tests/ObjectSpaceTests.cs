/*
 * Checks two key lookups that the mobile code exposes only to subclasses; nested subclasses reach
 * the protected static methods and pass calls through. A contact is looked up from new object
 * spaces of one provider before and after its commit, and with an unknown key. It is also found
 * through the lookup editor's search, once with a valid key and once with a malformed one.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Xpo;
using Xunit;

namespace Mobile.Tests {
    public class ObjectSpaceTests {
        /// <summary>
        /// Subclassed only to call the protected GetObjectByKey, which takes the key as a
        /// name-to-value dictionary, here the Oid as text the way a client sends it.
        /// </summary>
        class KeyLookup : GlobalModelManager {
            public static object Find(IObjectSpace objectSpace, Type type, string key) {
                return GetObjectByKey(objectSpace, XafTypesInfo.Instance.FindTypeInfo(type), new Dictionary<string, object> { { "Oid", key } });
            }
        }

        /// <summary>
        /// Abstract with a private constructor, so it is never instantiated; it only exposes the
        /// protected static FindObjectByKey.
        /// </summary>
        abstract class LookupKeyFinder : MobileObjectPropertyEditorBase {
            LookupKeyFinder() : base(null, null) { }
            public static object Find(IObjectSpace objectSpace, Type type, object key) { return FindObjectByKey(objectSpace, type, key); }
        }

        [Fact]
        public void GetObjectByKeyFindsCommittedObjectByTheClientsKey() {
            // A provider named for this test keeps its objects in a store of its own.
            XPObjectSpaceProvider provider = new XPObjectSpaceProvider("ObjectSpaceTests.Key");
            IObjectSpace objectSpace = provider.CreateObjectSpace();
            Contact contact = objectSpace.CreateObject<Contact>();
            // Before the commit the contact exists only in the first object space, so a new one
            // finds nothing.
            Assert.Null(KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            objectSpace.CommitChanges();
            Assert.Same(contact, KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            Assert.Null(KeyLookup.Find(provider.CreateObjectSpace(), typeof(Contact), Guid.NewGuid().ToString()));
            // The lookup editors' key search: the text key converted, else a key criteria; a malformed key finds nothing.
            Assert.Same(contact, LookupKeyFinder.Find(provider.CreateObjectSpace(), typeof(Contact), contact.Oid.ToString()));
            // Text that is not a Guid finds nothing instead of throwing.
            Assert.Null(LookupKeyFinder.Find(provider.CreateObjectSpace(), typeof(Contact), "not a key"));
        }
    }
}
