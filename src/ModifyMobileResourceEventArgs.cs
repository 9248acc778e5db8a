/*
 * Event data for a named resource whose raw bytes handlers may change, either directly or as UTF-8
 * text.
 */
using System;

using DevExpress.ExpressApp.Mobile.Templates;

namespace DevExpress.ExpressApp.Mobile {
    public class ModifyMobileResourceEventArgs : EventArgs {
        public String Name { get; set; }
        public Byte[] Contents { get; set; }
        public String ContentsAsString {
            // Decodes UTF-8 on every read and encodes on every write, so setting the string
            // replaces Contents with a new array; reading requires Contents to be non-null.
            get { return System.Text.Encoding.UTF8.GetString(Contents, 0, Contents.Length); }
            set { Contents = System.Text.Encoding.UTF8.GetBytes(value); }
        }
    }
}
