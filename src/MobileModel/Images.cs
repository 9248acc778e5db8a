/*
 * Two image components. One is a plain image shown from a source string; the other is a file image
 * with an editable value and caption strings for its empty state and for changing, clearing,
 * opening a gallery and taking a photo. Both store their properties as dictionary entries keyed by
 * their JSON names, and each sets its own type string in its constructor.
 */
using System;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Image : TitledComponent {
        public Image() {
            Type = "image";
        }

        [JsonProperty(PropertyName = "src")]
        public string Src {
            get { return TryGetValue<string>("src"); }
            set { this["src"] = value; }
        }
    }

    /// <summary>
    /// Derives directly from TitledComponent rather than from Image, so it has no Src property and
    /// carries its picture in Value.
    /// </summary>
    public class FileImage : TitledComponent {
        public FileImage() {
            Type = "fileimage";
        }

        [JsonProperty(PropertyName = "value")]
        public string Value {
            get { return TryGetValue<string>("value"); }
            set { this["value"] = value; }
        }

        [JsonProperty(PropertyName = "emptyLabel")]
        public string EmptyLabel {
            get { return TryGetValue<string>("emptyLabel"); }
            set { this["emptyLabel"] = value; }
        }

        /// <summary>
        /// These text properties only hold caption strings; no behavior is attached to them here.
        /// </summary>
        [JsonProperty(PropertyName = "changeImageText")]
        public string ChangeImageText {
            get { return TryGetValue<string>("changeImageText"); }
            set { this["changeImageText"] = value; }
        }

        [JsonProperty(PropertyName = "clearText")]
        public string ClearText {
            get { return TryGetValue<string>("clearText"); }
            set { this["clearText"] = value; }
        }

        [JsonProperty(PropertyName = "openGalleryText")]
        public string OpenGalleryText {
            get { return TryGetValue<string>("openGalleryText"); }
            set { this["openGalleryText"] = value; }
        }

        [JsonProperty(PropertyName = "takePhotoText")]
        public string TakePhotoText {
            get { return TryGetValue<string>("takePhotoText"); }
            set { this["takePhotoText"] = value; }
        }
    }
}
