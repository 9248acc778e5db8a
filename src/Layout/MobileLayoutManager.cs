/*
 * Turns an XAF layout model tree into a tree of mobile UI components (StackPanel, Form and
 * TitledComponent) for a detail view or a list row. LayoutControls is the entry point. For a split
 * layout it returns the control of the first view item directly. Otherwise it walks the model
 * recursively through LayoutItem, which hands each node to LayoutViewItem, LayoutGroup or
 * LayoutTabbedGroup and then applies alignment and size styles through AddStyle. A node that
 * yields no component comes back as null and is left out of its parent, so empty groups vanish.
 * The finished root is stored for GetContainerCore before OnLayoutCreated is raised.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Templates;
using DevExpress.Utils;

namespace DevExpress.ExpressApp.Mobile.Layout{
    public class MobileLayoutManager : LayoutManager, ISupportViewEditMode, ISupportLocalizationCustomization{
        /// <summary>
        /// Root component from the last non-split LayoutControls call; it stays null until then,
        /// and also when the whole layout produced nothing.
        /// </summary>
        object components;

        #region ISupportViewEditMode Members

        /// <summary>
        /// When set to View, LayoutViewItem leaves out items edited by
        /// MobileLinkToListPropertyEditor.
        /// </summary>
        public ViewEditMode ViewEditMode {
            get;
            set;
        }
        #endregion

        #region Overrides
        protected override object GetContainerCore() {
            return components;
        }
        /// <summary>
        /// Finds the model node behind the item: property editors and static text use their own
        /// Model, and any other item is looked up by its Id among the owning composite view's
        /// Items. When a node is found, the caption goes through CustomizeCaptionCore so
        /// CustomizeLocalizedValue subscribers can replace it; otherwise the base implementation
        /// decides.
        /// </summary>
        protected override string CustomizeItemCaption(ViewItem viewItem) {
            ModelNode viewItemModel = null;
            if(viewItem is PropertyEditor) {
                viewItemModel = ((PropertyEditor)viewItem).Model as ModelNode;
            } else if(viewItem is StaticText) {
                viewItemModel = ((StaticText)viewItem).Model as ModelNode;
            } else if(viewItem.View != null) {
                viewItemModel = ((IModelCompositeView)((View)viewItem.View).Model).Items[viewItem.Id] as ModelNode;
            }
            if(viewItemModel != null) {
                return CustomizeCaptionCore(viewItemModel, "Caption", viewItem.Caption);
            }
            return base.CustomizeItemCaption(viewItem);
        }
        /// <summary>
        /// Raises CustomizeLocalizedValue with the node, property name and default caption, then
        /// returns whatever LocalizedValue holds once the handlers have run.
        /// </summary>
        private string CustomizeCaptionCore(ModelNode sourceNode, string propertyName, string defaultValue) {
            var args = new LocalizeModelValueEventArgs(propertyName, defaultValue, sourceNode);
            OnCustomizeLocalizedValue(args);
            return args.LocalizedValue;
        }

        /// <summary>
        /// Builds a horizontal row. A non-zero RelativeSize becomes a percentage width, for example
        /// 30 becomes "30%", while zero leaves the width to the component.
        /// </summary>
        private TitledComponent CreateRowComponent(Dictionary<Component, IModelViewLayoutElement> componentsWithModel, string groupId) {
            List<Component> components = new List<Component>();
            double relativeSize;
            foreach(KeyValuePair<Component, IModelViewLayoutElement> pair in componentsWithModel) {
                relativeSize = pair.Value.RelativeSize;
                if(relativeSize != 0d) {
                    pair.Key.Style["width"] = relativeSize + "%";
                }
                // Compared by reference against the last key in the dictionary's enumeration
                // order, so every component except the final one gets a 10px right margin.
                if (!object.ReferenceEquals(pair.Key, componentsWithModel.LastOrDefault().Key)) {
                    pair.Key.Style["marginRight"] = "10px";
                }
                components.Add(pair.Key);
            }
            return new StackPanel {
                Components = components,
                Id = groupId,
                Orientation = "horizontal",
                Style = new Dictionary<string, string> { { "width", "inherit" } }
            };
        }
        /// <summary>
        /// Alignment needs a StackPanel. Any other result is wrapped in a new auto-width StackPanel
        /// whose id ends in "ExternalStackPanel", and the ref parameter then points the caller at
        /// the wrapper. Enum names are lowercased, so Center becomes "center". The size limits are
        /// written to cssStyle, which LayoutItem passes in as the original item's Style, so they
        /// land on the inner component, not on the wrapper.
        /// </summary>
        public void AddStyle(Dictionary<string, string> cssStyle, IModelNode layoutNode, ref Component result) {
            ISupportControlAlignment alignment = layoutNode as ISupportControlAlignment;
            if (alignment != null) {
                if (alignment.HorizontalAlign != StaticHorizontalAlign.NotSet || alignment.VerticalAlign != StaticVerticalAlign.NotSet) {
                    if (!(result is StackPanel)) {
                        result = new StackPanel {
                            Id = result.Id + "ExternalStackPanel",
                            Components = new List<Component> { result },
                            Style = new Dictionary<string, string> { { "width", "auto" } }
                        };
                    }
                    if (alignment.HorizontalAlign != StaticHorizontalAlign.NotSet) {
                        ((StackPanel)result).HorizontalAlign = alignment.HorizontalAlign.ToString().ToLowerInvariant();
                    }
                    if (alignment.VerticalAlign != StaticVerticalAlign.NotSet) {
                        ((StackPanel)result).VerticalAlign = alignment.VerticalAlign.ToString().ToLowerInvariant();
                    }
                }
            }
            IModelLayoutItem layoutItem = layoutNode as IModelLayoutItem;
            if (layoutItem != null) {
                // Only positive sizes are emitted: a MinSize width of 120 gives minWidth "120px",
                // and 0 sets nothing.
                if (layoutItem.MinSize.Width > 0) {
                    cssStyle["minWidth"] = layoutItem.MinSize.Width + "px";
                }
                if (layoutItem.MinSize.Height > 0) {
                    cssStyle["minHeight"] = layoutItem.MinSize.Height + "px";
                }
                if (layoutItem.MaxSize.Width > 0) {
                    cssStyle["maxWidth"] = layoutItem.MaxSize.Width + "px";
                }
                if (layoutItem.MaxSize.Height > 0) {
                    cssStyle["maxHeight"] = layoutItem.MaxSize.Height + "px";
                }
            }
        }
        /// <summary>
        /// A split layout skips all of the processing below: it does not update the stored root and
        /// does not raise OnLayoutCreated.
        /// </summary>
        public override object LayoutControls(IModelNode layoutNode, ViewItemsCollection detailViewItems) {
            if (layoutNode is IModelSplitLayout) {
                detailViewItems[0].CreateControl();
                return (Component)detailViewItems[0].Control;
            }
            if (layoutNode is IModelViewLayout) {
                InitializeLayoutOptions(layoutNode as IModelViewLayout);
            }

            // The base call runs before the tree is built here; its result is not used.
            base.LayoutControls(layoutNode, detailViewItems);
            var mainLayout = LayoutItem(layoutNode, detailViewItems);
            if (mainLayout != null) {
                // List row layouts get tighter vertical padding (5px) than detail layouts (10px on
                // every side).
                if (layoutNode is IModelListViewRowLayout) {
                    mainLayout.Style["padding"] = "5px 10px 5px 10px";
                }
                else {
                    mainLayout.Style["padding"] = "10px";
                }
                mainLayout.Style["width"] = "100%";
            }
            // Stored even when null, so GetContainerCore reflects the latest layout.
            components = mainLayout;
            OnLayoutCreated();
            return mainLayout;
        }
        /// <summary>
        /// Chooses by node type in a fixed order: view item, then element list (group), then tabbed
        /// group. Any other node type throws NotSupportedException. Every non-null result passes
        /// through AddStyle, which may replace it with a wrapping StackPanel.
        /// </summary>
        public Component LayoutItem(IModelNode layoutNode, ViewItemsCollection detailViewItems) {

            Component item = null;
            if (layoutNode is IModelLayoutViewItem) {
                item = LayoutViewItem((IModelLayoutViewItem)layoutNode, detailViewItems);
                if (item != null) {
                    IModelLayoutElementStyle modelStyle = layoutNode as IModelLayoutElementStyle;
                    // Model font styling is applied only when the component's type lacks
                    // DisableDefaultStylesApplyingAttribute.
                    bool useDefaultStyle = XafTypesInfo.Instance.FindTypeInfo(item.GetType()).FindAttribute<DisableDefaultStylesApplyingAttribute>() == null;
                    if (modelStyle != null) {
                        if (useDefaultStyle) {
                            if (modelStyle.FontSize != null) {
                                item.Style["fontSize"] = modelStyle.FontSize;
                            }
                            if (modelStyle.FontWeight != null) {
                                item.Style["fontWeight"] = modelStyle.FontWeight;
                            }
                            // The colour is written whenever default styling applies, converted to
                            // HTML form, for example ARGB 255,0,0 becomes "#FF0000".
                            item.Style["color"] = ColorTranslator.ToHtml(modelStyle.FontColor);
                        }
                    }
                    // A StackPanel control hands its font size to each child, when it has one. Its
                    // own fontSize is then forced to "0px" whether or not one was set.
                    if (item is StackPanel && ((StackPanel)item).Components != null) {
                        foreach (Component stackComponent in ((StackPanel)item).Components) {
                            if (((StackPanel)item).Style.ContainsKey("fontSize")) {
                                stackComponent.Style["fontSize"] = ((StackPanel)item).Style["fontSize"];
                            }
                        }
                        ((StackPanel)item).Style["fontSize"] = "0px";
                    }
                }
            }
            else if (layoutNode is IModelList<IModelViewLayoutElement>) {
                item = LayoutGroup((IModelList<IModelViewLayoutElement>)layoutNode, detailViewItems);
            }
            else if (layoutNode is IModelTabbedGroup) {
                item = LayoutTabbedGroup((IModelTabbedGroup)layoutNode, detailViewItems);
            }
            else {
                throw new NotSupportedException();
            }
            if (item != null) {
                AddStyle(item.Style, layoutNode, ref item);
            }
            return item;
        }
        /// <summary>
        /// Returns null, which removes the item from the layout, for a link-to-list editor in View
        /// mode and for an id with no matching view item. The id comes from the linked ViewItem
        /// model when there is one, and from the layout item's own Id otherwise.
        /// </summary>
        private TitledComponent LayoutViewItem(IModelLayoutViewItem layoutItemInfo, ViewItemsCollection detailViewItems) {
            var propertyEditor = layoutItemInfo.ViewItem as IModelPropertyEditor;
            if (propertyEditor != null && ViewEditMode == ViewEditMode.View && propertyEditor.PropertyEditorType == typeof(MobileLinkToListPropertyEditor)) {
                return null;
            }
            string viewItemId = layoutItemInfo.ViewItem != null ? layoutItemInfo.ViewItem.Id : layoutItemInfo.Id;
            ViewItem item = detailViewItems[viewItemId];
            if (item == null) {
                return null;
            }
            // Controls are created lazily, only if the item has none yet.
            if (item.Control == null) {
                item.CreateControl();
            }
            if (item is PropertyEditor) {
                ((PropertyEditor)item).VisibilityChanged += MobileLayoutManager_VisibilityChanged;
            }
            // The item's control must be a TitledComponent; any other type throws
            // InvalidCastException here.
            TitledComponent titledComponent = (TitledComponent)item.Control;
            titledComponent.Id = viewItemId;
            // Subscribers to OnMarkRequiredFieldCaption decide whether the caption carries a
            // required mark and which mark, and the result is passed to BuildItemCaption.
            var markRequiredFieldCaptionEventArgs = new MarkRequiredFieldCaptionEventArgs(item, false);
            OnMarkRequiredFieldCaption(markRequiredFieldCaptionEventArgs);
            titledComponent.Title = GetIsLayoutItemCaptionVisible(layoutItemInfo, item) ? BuildItemCaption(item, markRequiredFieldCaptionEventArgs.NeedMarkRequiredField, markRequiredFieldCaptionEventArgs.RequiredFieldMark) : string.Empty;
            // A null title is normalised to empty, so NeedForm treats the item as uncaptioned.
            if (titledComponent.Title == null) {
                titledComponent.Title = string.Empty;
            }
            return titledComponent;
        }
        /// <summary>
        /// Mirrors editor visibility to the client: it registers a view-model property named from
        /// the editor's client identifier plus "_Visible" and binds the control's Visible to it.
        /// Hide gives false; any other visibility gives true.
        /// </summary>
        private void MobileLayoutManager_VisibilityChanged(object sender, EventArgs e) {
            var propertyEditor = sender as IAppearanceVisibility;
            if (propertyEditor != null) {
                var mobilePropertyEditor = sender as MobilePropertyEditor;
                if (mobilePropertyEditor != null) {
                    var isVisible = propertyEditor.Visibility != ViewItemVisibility.Hide;
                    var property = mobilePropertyEditor.ViewModelManager.RegisterProperty(MobileStringExtensions.ToClientIdentifier(((ViewItem)mobilePropertyEditor).Id) + "_Visible");
                    property.DefaultValue = isVisible;
                    if (mobilePropertyEditor.Control != null && mobilePropertyEditor.Control is Component) {
                        ((Component)mobilePropertyEditor.Control).Visible = mobilePropertyEditor.ViewModelManager.BindToModel(property.Name);
                    }
                }
            }
        }
        /// <summary>
        /// Every child is laid out and null results are dropped. The children go into one
        /// full-width Form using the group's caption location, and a group with no remaining
        /// children returns null.
        /// </summary>
        private Component LayoutTabbedGroup(IModelTabbedGroup groupNode, ViewItemsCollection layoutingControls) {
            List<Component> formItems = new List<Component>(groupNode.Count);
            Component renderedChildNode;
            foreach (IModelViewLayoutElement childNode in groupNode) {
                renderedChildNode = LayoutItem(childNode, layoutingControls);
                if (renderedChildNode != null) {
                    formItems.Add(renderedChildNode);
                }
            }
            if (formItems.Count > 0) {
                return new Form {
                    Id = groupNode.Id,
                    Items = formItems,
                    LabelLocation = this.GetLabelLocation(groupNode.CaptionLocation),
                    Style = new Dictionary<string, string> { { "width", "100%" }, { "padding", "0px 0px" } }
                };
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Keyed by component, so the same component instance returned twice would make Add throw.
        /// </summary>
        private TitledComponent LayoutGroup(IModelList<IModelViewLayoutElement> groupNode, ViewItemsCollection layoutingControls) {
            var componentsWithModel = new Dictionary<Component, IModelViewLayoutElement>();
            Component component;
            foreach (var modelNode in groupNode) {
                component = LayoutItem(modelNode, layoutingControls);
                if (component != null) {
                    componentsWithModel.Add(component, modelNode);
                }
            }
            if (componentsWithModel.Keys.Count == 0) {
                return null;
            }
            // These defaults (vertical, id "Layout", labels on top) apply when the node is an
            // element list but not an IModelLayoutGroup.
            FlowDirection direction = FlowDirection.Vertical;
            string groupId = "Layout";
            string captionLocation = Locations.Top.ToString().ToLower();
            var groupModelNode = groupNode as IModelLayoutGroup;
            if (groupModelNode != null) {
                direction = groupModelNode.Direction;
                groupId = groupModelNode.Id;
                captionLocation = GetLabelLocation(groupModelNode.CaptionLocation);
            }
            TitledComponent mainComponent;
            // A horizontal group becomes a row only when it has at least two children. A
            // horizontal group with one child falls through to the Form or StackPanel choice, like
            // a vertical group.
            if (direction == FlowDirection.Horizontal && componentsWithModel.Count > 1) {
                mainComponent = CreateRowComponent(componentsWithModel, groupId);
            }
            else if (NeedForm(componentsWithModel.Keys.ToArray())) {
                mainComponent = new Form {
                    Id = groupId,
                    Items = componentsWithModel.Keys.ToList(),
                    LabelLocation = captionLocation,
                    Style = new Dictionary<string, string> { { "width", "100%" }, { "padding", "0px 0px" } }
                };
            }
            else {
                mainComponent = new StackPanel {
                    Id = groupId,
                    Components = componentsWithModel.Keys.ToList(),
                    Style = new Dictionary<string, string> { { "width", "100%" } }
                };
            }
            if (groupModelNode != null) {
                // ShowCaption must be exactly true; null or false leaves the group untitled. A
                // shown caption is localised and then given a colon by EnsureCaptionColon.
                mainComponent.Title = groupModelNode.ShowCaption == true ? EnsureCaptionColon(CustomizeCaptionCore(groupModelNode as ModelNode, "Caption", groupModelNode.Caption)) : string.Empty;
            }
            return mainComponent;
        }

        protected bool GetIsLayoutItemCaptionVisible(IModelLayoutViewItem layoutItemModel, ViewItem viewItem) {
            if (viewItem == null) {
                return false;
            }
            // A null ShowCaption on the layout item falls back to the view item's own
            // IsCaptionVisible.
            return layoutItemModel.ShowCaption == null ? viewItem.IsCaptionVisible : layoutItemModel.ShowCaption.Value;
        }

        /// <summary>
        /// Only Left and Right are kept, lowercased; every other value maps to "top".
        /// </summary>
        private string GetLabelLocation(Locations locations) {
            if (locations == Locations.Left || locations == Locations.Right) {
                return locations.ToString().ToLower();
            }
            return Locations.Top.ToString().ToLower();
        }

        /// <summary>
        /// Each component is cast to TitledComponent, so a component of any other type throws
        /// InvalidCastException. Returns true on the first non-empty title.
        /// </summary>
        private bool NeedForm(Component[] components) {
            foreach (Component component in components) {
                var titledComponent = (TitledComponent)component;
                if (!string.IsNullOrEmpty(titledComponent.Title)) {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;

        /// <summary>
        /// Handlers run synchronously on the caller's thread; with no subscribers the args stay as
        /// constructed.
        /// </summary>
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }
        #endregion
    }
}
