// Stand-in for the application framework: DevExpress.ExpressApp.Editors.EditorDescriptorsFactory, the editors modules register and the lookups that choose them.
namespace DevExpress.ExpressApp.Editors {
	public class EditorDescriptorsFactory {
		class Registration {
			public string Alias;
			public Type ElementType;
			public Type EditorType;
			public bool IsDefault;
			public bool Fits(Type type) {
				return ElementType.IsAssignableFrom(type) || (ElementType.IsGenericTypeDefinition
					&& new[] { type }.Concat(type.GetInterfaces()).Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == ElementType));
			}
		}
		// Aliases in registration order: the first alias registered for a type exactly is that type's alias.
		readonly List<Registration> propertyEditors = new List<Registration>();
		readonly List<Registration> listEditors = new List<Registration>();
		readonly List<Registration> viewItems = new List<Registration>();
		public void RegisterListEditor(string alias, Type elementType, Type editorType, bool isDefaultEditor) {
			listEditors.Add(new Registration { Alias = alias, ElementType = elementType, EditorType = editorType, IsDefault = isDefaultEditor });
		}
		public void RegisterViewItem(Type modelViewItemType, Type viewItemType, bool isDefault) {
			viewItems.Add(new Registration { ElementType = modelViewItemType, EditorType = viewItemType, IsDefault = isDefault });
		}
		public void RegisterPropertyEditor(string alias, Type elementType, Type editorType, bool isDefaultEditor) {
			propertyEditors.Add(new Registration { Alias = alias, ElementType = elementType, EditorType = editorType, IsDefault = isDefaultEditor });
		}
		public void RegisterPropertyEditorAlias(string alias, Type elementType, bool hasCompatibleDelegate) {
			propertyEditors.Add(new Registration { Alias = alias, ElementType = elementType });
		}
		// The member types property editors are registered for (the model's registered property editors).
		internal IEnumerable<Type> PropertyEditorMemberTypes {
			get { return propertyEditors.Select(r => r.ElementType).Where(t => !t.IsGenericTypeDefinition).Distinct().ToList(); }
		}
		// Collections: "ListProperty"; references to business classes: "LookupProperty"; else the type's own alias
		// (exact, then the closest registered base such as Enum), else the default alias.
		internal string FindPropertyEditorAlias(IMemberInfo member) {
			if(member.IsList) {
				return "ListProperty";
			}
			ITypeInfo memberTypeInfo = member.MemberTypeInfo;
			if(memberTypeInfo.IsPersistent || ((TypeInfo)memberTypeInfo).IsDomainComponent) {
				return "LookupProperty";
			}
			return FindAlias(Nullable.GetUnderlyingType(member.MemberType) ?? member.MemberType);
		}
		string FindAlias(Type type) {
			Registration exact = propertyEditors.FirstOrDefault(r => r.ElementType == type);
			if(exact != null) {
				return exact.Alias;
			}
			Registration closest = propertyEditors.Where(r => r.ElementType != typeof(object) && r.ElementType != typeof(IEnumerable) && !r.ElementType.IsGenericTypeDefinition && r.Fits(type))
				.OrderByDescending(r => Depth(r.ElementType)).FirstOrDefault();
			return closest != null ? closest.Alias : EditorAliases.DefaultPropertyEditor;
		}
		static int Depth(Type type) {
			int depth = 0;
			for(; type != null; type = type.BaseType) {
				depth++;
			}
			return depth;
		}
		// The editor of the alias for the type: the default one that fits it, else any that fits.
		internal Type FindPropertyEditorType(string alias, Type memberType) {
			Type type = Nullable.GetUnderlyingType(memberType) ?? memberType;
			List<Registration> fitting = propertyEditors.Where(r => r.Alias == alias && r.EditorType != null && r.Fits(type)).ToList();
			Registration result = fitting.FirstOrDefault(r => r.IsDefault && r.ElementType == type) ?? fitting.FirstOrDefault(r => r.IsDefault) ?? fitting.FirstOrDefault();
			return result?.EditorType;
		}
		internal Type FindPropertyEditorType(IMemberInfo member) {
			return FindPropertyEditorType(FindPropertyEditorAlias(member), member.MemberType);
		}
		internal Type FindPropertyEditorType(Type memberType) {
			return FindPropertyEditorType(FindAlias(memberType), memberType);
		}
		internal Type FindListEditorType(Type objectType) {
			List<Registration> fitting = listEditors.Where(r => r.Fits(objectType)).ToList();
			return (fitting.FirstOrDefault(r => r.IsDefault) ?? fitting.FirstOrDefault())?.EditorType;
		}
		// The view item class registered for the model interface a view item node implements.
		internal Type FindViewItemType(IModelViewItem model) {
			List<Registration> fitting = viewItems.Where(r => r.ElementType.IsInstanceOfType(model)).ToList();
			return (fitting.FirstOrDefault(r => r.IsDefault) ?? fitting.FirstOrDefault())?.EditorType;
		}
	}
}
