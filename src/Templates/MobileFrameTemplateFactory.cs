/*
 * Supplies frame templates for the mobile platform. Application, lookup window, popup window and
 * view templates are all deserialized from the same embedded viewConfigTemplate.xapp resource
 * through the injected JsonSerializationHelper. Nested frames get a NestedFrameTemplate, and
 * lookup control templates are not supported.
 */
using System;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Templates;
namespace DevExpress.ExpressApp.Mobile.Templates {
    public class MobileFrameTemplateFactory : FrameTemplateFactoryBase {
        private JsonSerializationHelper jsonSerializationHelper;
        public MobileFrameTemplateFactory(JsonSerializationHelper jsonSerializationHelper) {
            this.jsonSerializationHelper = jsonSerializationHelper;
        }
        /// <summary>
        /// Reads and deserializes the resource on every call, so each caller receives a separately
        /// deserialized MobileWindowTemplate.
        /// </summary>
        private MobileWindowTemplate CreateMobileWindowTemplate() {
            string resource = MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.viewConfigTemplate.xapp");
            MobileWindowTemplate result = jsonSerializationHelper.Deserialize<MobileWindowTemplate>(resource);
            return result;
        }
        protected override IFrameTemplate CreateApplicationWindowTemplate() {
            return CreateMobileWindowTemplate();
        }

        protected override IFrameTemplate CreateLookupControlTemplate() {
            // Requesting a lookup control template throws NotSupportedException instead of
            // returning null.
            throw new NotSupportedException();
        }

        protected override IFrameTemplate CreateLookupWindowTemplate() {
            return CreateMobileWindowTemplate();
        }

        protected override IFrameTemplate CreateNestedFrameTemplate() {
            return new NestedFrameTemplate();
        }

        protected override IFrameTemplate CreatePopupWindowTemplate() {
            return CreateMobileWindowTemplate();
        }

        protected override IFrameTemplate CreateViewTemplate() {
            return CreateMobileWindowTemplate();
        }
    }
}
