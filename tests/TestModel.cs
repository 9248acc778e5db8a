using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace Mobile.Tests {
    // Small business classes shared by the tests.
    public enum Priority { Low, Normal, High }

    [DefaultProperty("Title")]
    public class Department : BaseObject {
        public string Title { get; set; }
        [Association("Department-Contacts")]
        public IList<Contact> Contacts { get; } = new List<Contact>();
    }

    public class Contact : BaseObject {
        public string Name { get; set; }
        public int Age { get; set; }
        public DateTime Birthday { get; set; }
        public Priority Priority { get; set; }
        public Department Department { get; set; }
    }
}
