using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;

// The tests share static state (object stores, the shared model, the security per thread): run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Mobile.Tests {
    // Small business classes shared by the tests.
    public enum Priority { Low, Normal, High }

    [NavigationItem, DefaultProperty("Title")]
    public class Department : BaseObject {
        public string Title { get; set; }
        [Association("Department-Contacts")]
        public IList<Contact> Contacts { get; } = new List<Contact>();
    }

    [NavigationItem, DefaultProperty("FullName")]
    public class Contact : BaseObject {
        public string Name { get; set; }
        public int Age { get; set; }
        public DateTime Birthday { get; set; }
        public Priority Priority { get; set; }
        public bool IsActive { get; set; }
        public Department Department { get; set; }
        [NonPersistent]
        public string FullName { get { return Name + (Department != null ? " (" + Department.Title + ")" : ""); } }
    }

    // A task with the member types J2 writes back; saving a task with the subject "invalid" fails validation.
    public class TestTask : BaseObject {
        public string Subject { get; set; }
        public decimal Hours { get; set; }
        public bool Done { get; set; }
        public DateTime DueDate { get; set; }
        public Priority Priority { get; set; }
        public Department Department { get; set; }
        protected override void OnSaving() {
            if (Subject == "invalid") throw new ValidationException("The subject is invalid.");
        }
    }

    // Task actions run by ProcessRequest on the selected task: a single-choice action with nested items and a parametrized action.
    public class TestTaskController : ViewController {
        public TestTaskController() {
            TargetObjectType = typeof(TestTask);
            SingleChoiceAction setPriority = new SingleChoiceAction(this, "SetPriority", PredefinedCategory.Edit);
            ChoiceActionItem group = new ChoiceActionItem("Group", "Group", null);
            setPriority.Items.Add(group);
            group.Items.Add(new ChoiceActionItem("High", "High", Priority.High));
            setPriority.Execute += (s, e) => Change(e, task => task.Priority = (Priority)e.SelectedChoiceActionItem.Data);
            ParametrizedAction setHours = new ParametrizedAction(this, "SetHours", PredefinedCategory.Edit, typeof(decimal));
            setHours.Execute += (s, e) => Change(e, task => task.Hours = (decimal)e.ParameterCurrentValue);
        }
        void Change(ActionBaseEventArgs e, Action<TestTask> change) {
            change((TestTask)e.CurrentObject);
            ObjectSpace.CommitChanges();
        }
    }

    // The application the tests set up: the mobile system module and a module exporting the classes above.
    public class TestModule : ModuleBase {
        public TestModule() {
            AdditionalExportedTypes.Add(typeof(Department));
            AdditionalExportedTypes.Add(typeof(Contact));
            AdditionalExportedTypes.Add(typeof(TestTask));
        }
        protected override IEnumerable<Type> GetDeclaredControllerTypes() {
            return new[] { typeof(TestTaskController) };
        }
    }

    public class TestApplication : MobileApplication {
        public TestApplication() {
            ApplicationName = "TestApplication";
            Modules.Add(new SystemMobileModule());
            Modules.Add(new TestModule());
            objectSpaceProviders.Add(new DevExpress.ExpressApp.Xpo.XPObjectSpaceProvider("TestApplication"));
        }
    }

    // An application with a model of its own, in which no class is a navigation item.
    public class Note : BaseObject {
        public string Text { get; set; }
    }
    public class NoNavigationModule : ModuleBase {
        public NoNavigationModule() { AdditionalExportedTypes.Add(typeof(Note)); }
    }
    public class NoNavigationApplication : MobileApplication {
        public NoNavigationApplication() {
            ApplicationName = "NoNavigation";
            Modules.Add(new SystemMobileModule());
            Modules.Add(new NoNavigationModule());
            objectSpaceProviders.Add(new DevExpress.ExpressApp.Xpo.XPObjectSpaceProvider("NoNavigation"));
        }
        protected override bool IsSharedModel { get { return false; } }
    }
}
