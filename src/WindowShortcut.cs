/*
 * Window identifiers have the form "viewId$Mode". FromString splits them back apart and uses View
 * mode when no '$' part exists. The mode is stored as text in the shortcut's dictionary under
 * "ViewEditMode".
 */
using System;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile {
    public class WindowShortcut : ViewShortcut {
        public const char WindowIdDelimiter = '$';
        public WindowShortcut(string viewId, ViewEditMode viewEditMode) : base(viewId, null) {
            this.ViewEditMode = viewEditMode;
        }
        public static WindowShortcut FromString(string windowId) {
            string[] windowIdParts = windowId.Split(WindowIdDelimiter);
            string viewId = windowIdParts[0];
            ViewEditMode viewEditMode = windowIdParts.Length > 1 ? (ViewEditMode)Enum.Parse(typeof(ViewEditMode), windowIdParts[1]) : ViewEditMode.View;
            return new WindowShortcut(viewId, viewEditMode);
        }
        public override string ToString() {
            return ViewId + WindowIdDelimiter + ViewEditMode;
        }
        public ViewEditMode ViewEditMode {
            // Parsed on every read. Enum.Parse throws if the stored text is not a ViewEditMode
            // name.
            get { return (ViewEditMode)Enum.Parse(typeof(ViewEditMode), this["ViewEditMode"]); }
            set { this["ViewEditMode"] = value.ToString(); }
        }
    }
}
