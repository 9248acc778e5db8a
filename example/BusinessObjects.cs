using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace Example {
    public enum ContactKind { Customer, Supplier, Partner }

    // One member of each kind the client edits: text, long text, password, numbers, flag, date, enum, color, image and a reference.
    [NavigationItem, DefaultProperty(nameof(Name))]
    public class Contact : BaseObject {
        public string Name { get; set; }
        public string Notes { get; set; }
        [PasswordPropertyText(true)]
        public string Pin { get; set; }
        public int Age { get; set; }
        public decimal Salary { get; set; }
        public double Rating { get; set; }
        public bool Active { get; set; }
        public DateTime Birthday { get; set; }
        public ContactKind Kind { get; set; }
        public Color FavoriteColor { get; set; }
        public Image Photo { get; set; }
        [Association]
        public Department Department { get; set; }
        // A save with a negative age fails validation (the data service answers the models state).
        protected override void OnSaving() {
            if(Age < 0) {
                throw new DevExpress.Persistent.Validation.ValidationException("The age cannot be negative.");
            }
        }
    }

    // The other side of Contact.Department: a collection.
    [NavigationItem, DefaultProperty(nameof(Title))]
    public class Department : BaseObject {
        public string Title { get; set; }
        [Association]
        public IList<Contact> Contacts { get; } = new List<Contact>();
    }
}
